/*
 * Bundles the remove and open commands into one view-model object, so a view can bind to both
 * through a single data context; both are set once at construction.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;

public class AttachmentCommands:WawiViewModelBase
{
    public AttachmentCommands(RemoveAttachmentCommand removeAttachmentCommand, OpenAttachmentCommand openAttachmentCommand)
    {
        RemoveAttachmentCommand = removeAttachmentCommand;
        OpenAttachmentCommand = openAttachmentCommand;
    }

    public RemoveAttachmentCommand RemoveAttachmentCommand { get; }
    public OpenAttachmentCommand OpenAttachmentCommand { get; }
}
