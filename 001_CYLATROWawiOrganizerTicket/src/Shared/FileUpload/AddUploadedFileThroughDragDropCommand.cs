/*
 * Hands a drop on the upload control to the controller, which takes the dropped file paths from
 * the drag data and adds them as attachments.
 */
using CYLATRO.Mvvm.Command;
using System.Windows;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload
{
    public class AddUploadedFileThroughDragDropCommand : CommandBase
    {
        private readonly FileUploadControlController _controller;

        public AddUploadedFileThroughDragDropCommand(FileUploadControlController controller)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            // A null parameter is ignored. Any other value must be DragEventArgs, or the cast
            // throws.
            if (parameter is null)
            {
                return;
            }

            _controller.AddAttachmentsFromDropOperation((DragEventArgs)parameter);
        }
    }
}
