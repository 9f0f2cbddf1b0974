/*
 * Command bound to one attachment that raises the attachment's RemoveRequested event when
 * executed. It is enabled only while the attachment's IsRemovable flag is true, and that flag is
 * fixed at construction.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl
{
    public class RemoveAttachmentCommand : CommandBase
    {
        internal RemoveAttachmentCommand(AttachmentViewModel attachmentViewModel)
        {
            AttachmentViewModel = attachmentViewModel;
        }

        public AttachmentViewModel AttachmentViewModel { get; }

        public override void Execute(object? parameter)
        {
            AttachmentViewModel.RaiseRemoveRequested();
        }

        public override bool CanExecute(object? parameter)
        {
            return AttachmentViewModel.IsRemovable;
        }
    }
}
