/*
 * Opens the multi-select file dialog through the controller and adds the chosen files. The command
 * parameter is ignored.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload
{
    public class SearchForAttachmentsCommand : CommandBase
    {
        private readonly FileUploadControlController _controller;

        public SearchForAttachmentsCommand(FileUploadControlController ctrl)
        {
            _controller = ctrl;
        }

        public override void Execute(object parameter)
        {
            _controller.SearchForAttachments();
        }
    }
}
