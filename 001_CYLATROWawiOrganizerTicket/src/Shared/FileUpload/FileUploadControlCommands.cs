/*
 * Bundles the five commands that the editable upload control binds to, so the view model can
 * expose them as one object.
 */
using JetBrains.Annotations;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload
{
    public class FileUploadControlCommands
    {
        /// <summary>
        /// The controller builds this in its own constructor. It passes itself to the four list
        /// commands and passes the ticket service to the open command.
        /// </summary>
        internal FileUploadControlCommands([NotNull] AddUploadedFileThroughDragDropCommand addUploadedFileThroughDragDropCommand, [NotNull] SearchForAttachmentsCommand searchForAttachmentsCommand, [NotNull] RemoveSelectedUploadedFilesCommand removeSelectedUploadedFilesCommand, [NotNull] RemoveUploadedFileCommand removeUploadedFileCommand, [NotNull] OpenUploadedFileCommand openUploadedFileCommand)
        {
            AddUploadedFileThroughDragDropCommand = addUploadedFileThroughDragDropCommand;
            SearchForAttachmentsCommand = searchForAttachmentsCommand;
            RemoveSelectedUploadedFilesCommand = removeSelectedUploadedFilesCommand;
            RemoveUploadedFileCommand = removeUploadedFileCommand;
            OpenUploadedFileCommand = openUploadedFileCommand;
        }

        /// <summary>
        /// All properties are get-only, so the set of commands stays fixed for the life of the view
        /// model.
        /// </summary>
        public AddUploadedFileThroughDragDropCommand AddUploadedFileThroughDragDropCommand { get; }

        public SearchForAttachmentsCommand SearchForAttachmentsCommand { get; }

        public RemoveSelectedUploadedFilesCommand RemoveSelectedUploadedFilesCommand { get; }

        public RemoveUploadedFileCommand RemoveUploadedFileCommand { get; }

        public OpenUploadedFileCommand OpenUploadedFileCommand { get; }
    }
}
