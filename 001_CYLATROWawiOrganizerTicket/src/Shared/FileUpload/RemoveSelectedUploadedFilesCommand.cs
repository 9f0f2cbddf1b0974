/*
 * Removes every selected attachment when a key event for the Delete key reaches this command.
 */
using CYLATRO.Mvvm.Command;
using System.Windows.Input;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload
{
    public class RemoveSelectedUploadedFilesCommand : CommandBase
    {
        private readonly FileUploadControlController _controller;

        public RemoveSelectedUploadedFilesCommand(FileUploadControlController controller)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            // Other keys and non-key parameters, including null, are ignored.
            if (parameter is KeyEventArgs args && args.Key == Key.Delete)
            {
                _controller.RemoveSelectedFilesFromCurrentlyUploadedFiles();
            }

        }
    }
}
