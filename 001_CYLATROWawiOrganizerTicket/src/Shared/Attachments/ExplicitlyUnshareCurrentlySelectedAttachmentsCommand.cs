/*
 * Lets the user, while the controller reports IsCurrentAdmin, mark the selected attachment rows as
 * explicitly unshared. It does this by handing their message attachment keys to the controller.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments
{
    public class ExplicitlyUnshareCurrentlySelectedAttachmentsCommand : CommandBase<IReadOnlyList<AttachmentViewModel>>
    {
        private readonly AttachmentsController _controller;

        internal ExplicitlyUnshareCurrentlySelectedAttachmentsCommand(AttachmentsController controller)
        {
            _controller = controller;
        }

        public override void Execute(IReadOnlyList<AttachmentViewModel> parameter)
        {
            // Only the message attachment keys are sent, in selection order. The controller
            // performs the unsharing itself.
            _controller.UnshareAttachments(parameter.Select(x => x.MessageAttachmentKey).ToList());
        }

        public override bool CanExecute(IReadOnlyList<AttachmentViewModel> parameter)
        {
            // The IsNullOrEmpty check disables the command for a missing or empty selection before
            // the admin flag is read.
            if (parameter.IsNullOrEmpty())
            {
                return false;
            }

            return _controller.IsCurrentAdmin;
        }
    }
}
