/*
 * Marks the selected attachments as explicitly shared by passing their message attachment keys to
 * the controller. It is enabled only for a non-empty selection and only while the controller
 * reports the current user as admin.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl
{
    public class ExplicitlyShareCurrentlySelectedAttachmentsCommand : CommandBase<IReadOnlyList<AttachmentViewModel>>
    {
        private readonly AttachmentsController _controller;

        internal ExplicitlyShareCurrentlySelectedAttachmentsCommand(AttachmentsController controller)
        {
            _controller = controller;
        }

        public override void Execute(IReadOnlyList<AttachmentViewModel>? parameter)
        {
            // One key per selected item, in list order, passed on as it stands.
            _controller.ShareAttachments(parameter.Select(x => x.MessageAttachmentKey).ToList());
        }

        public override bool CanExecute(IReadOnlyList<AttachmentViewModel>? parameter)
        {
            if (parameter.IsNullOrEmpty())
            {
                return false;
            }

            return _controller.IsCurrentAdmin;
        }
    }
}
