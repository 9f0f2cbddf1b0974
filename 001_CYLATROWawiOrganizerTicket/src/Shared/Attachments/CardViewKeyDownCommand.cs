/*
 * Turns key presses in the attachment card view into calls on the attachments controller.
 */
using System.Windows.Input;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments
{
    public class CardViewKeyDownCommand : CommandBase<KeyEventArgs>
    {
        private readonly AttachmentsController _controller;

        internal CardViewKeyDownCommand(AttachmentsController controller)
        {
            _controller = controller;
        }

        public override void Execute(KeyEventArgs parameter)
        {
            // Only Delete acts, by removing the controller's selected attachment. Every other key
            // is ignored, and the event is not marked handled.
            if (parameter.Key == Key.Delete)
            {
                _controller.RemoveSelectedAttachment();
            }
        }
    }
}
