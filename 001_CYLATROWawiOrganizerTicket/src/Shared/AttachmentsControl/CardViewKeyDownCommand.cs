/*
 * Handles key presses in the attachments card view. Delete asks the controller to remove the
 * selected attachment, every other key is ignored, and the event is never marked as handled.
 */
using System.Windows.Input;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl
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
            switch (parameter.Key)
            {
                case Key.Delete:
                    _controller.RemoveSelectedAttachment();

                    break;
            }
        }
    }
}
