/*
 * Parameterless command that hands the attachment search to the controller's SearchForAttachments;
 * the command parameter is ignored.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl
{
    public class SearchForAttachmentsCommand : CommandBase
    {
        private readonly AttachmentsController _controller;

        internal SearchForAttachmentsCommand(AttachmentsController ctrl)
        {
            _controller = ctrl;
        }

        public override void Execute(object? parameter)
        {
            _controller.SearchForAttachments();
        }
    }
}
