/*
 * Requests removal of one attachment row by raising the row's RemoveRequested event, so a
 * subscriber has to drop the row.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments
{
    public class RemoveAttachmentCommand : CommandBase
    {
        internal RemoveAttachmentCommand(AttachmentViewModel attachmentViewModel)
        {
            AttachmentViewModel = attachmentViewModel;
        }

        public AttachmentViewModel AttachmentViewModel { get; }

        public override void Execute(object parameter)
        {
            AttachmentViewModel.RaiseRemoveRequested();
        }

        public override bool CanExecute(object parameter)
        {
            // Enabled only while the row's IsRemovable flag, fixed at construction, is true.
            return AttachmentViewModel.IsRemovable;
        }
    }
}
