/*
 * Removes one attachment, passed as the command parameter, through the controller.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload
{
    public class RemoveUploadedFileCommand : CommandBase
    {
        private readonly FileUploadControlController _controller;

        public RemoveUploadedFileCommand(FileUploadControlController controller)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            // Parameters of any other type, including null, are ignored.
            if (parameter is UploadedFileViewModel model)
            {
                _controller.RemoveFileFromCurrentlyUploadedFiles(model);
            }
        }
    }
}
