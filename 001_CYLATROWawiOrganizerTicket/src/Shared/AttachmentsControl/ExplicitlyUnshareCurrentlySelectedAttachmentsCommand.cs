/*
 * Counterpart to the share command: it hands the selected attachments' message attachment keys to
 * the controller's UnshareAttachments. It is enabled only for a non-empty list while the
 * controller reports admin rights.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl
{
    public class ExplicitlyUnshareCurrentlySelectedAttachmentsCommand : CommandBase<IReadOnlyList<AttachmentViewModel>>
    {
        private readonly AttachmentsController _controller;

        internal ExplicitlyUnshareCurrentlySelectedAttachmentsCommand(AttachmentsController controller) { _controller = controller; }

        public override void Execute(IReadOnlyList<AttachmentViewModel>? parameter)
        {
            _controller.UnshareAttachments(parameter.Select(x => x.MessageAttachmentKey).ToList());
        }

        public override bool CanExecute(IReadOnlyList<AttachmentViewModel>? parameter)
        {
            // A null or empty list disables the command before the admin check runs.
            if (parameter.IsNullOrEmpty())
            {
                return false;
            }

            return _controller.IsCurrentAdmin;
        }
    }
}
