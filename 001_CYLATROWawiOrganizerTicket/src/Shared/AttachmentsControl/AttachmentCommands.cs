/*
 * Groups the remove and open attachment commands into one view-model object, so a view can reach
 * both through a single bound property; both are fixed at construction.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl
{
    public class AttachmentCommands : WawiViewModelBase
    {
        public AttachmentCommands(RemoveAttachmentCommand removeAttachmentCommand, OpenAttachmentCommand openAttachmentCommand)
        {
            RemoveAttachmentCommand = removeAttachmentCommand;
            OpenAttachmentCommand = openAttachmentCommand;
        }
        public RemoveAttachmentCommand RemoveAttachmentCommand { get; }
        public OpenAttachmentCommand OpenAttachmentCommand { get; }
    }
}
