/*
 * Passes execution to the controller's SearchForAttachments and ignores the parameter. There is no
 * CanExecute override here, so enablement stays as CommandBase defines it.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments
{
    public class SearchForAttachmentsCommand : CommandBase
    {
        private readonly AttachmentsController _controller;

        internal SearchForAttachmentsCommand(AttachmentsController ctrl)
        {
            _controller = ctrl;
        }

        public override void Execute(object parameter)
        {
            _controller.SearchForAttachments();
        }
    }
}
