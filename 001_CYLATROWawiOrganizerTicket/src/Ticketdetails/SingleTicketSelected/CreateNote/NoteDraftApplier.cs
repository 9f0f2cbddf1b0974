using CYLATRO.Keys;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using System.IO;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateNote
{
    internal static class NoteDraftApplier
    {
        internal static void ApplyTo(TicketService ticketService, IFilesystemAccessService filesystemAccessService, NoteDraft draft, CreateNoteViewModel viewModel, AttachmentViewModelFactory attachmentsFactory)
        {
            viewModel.ChangeDocumentData(draft.HtmlContent);

            viewModel.FileUploadControlViewModel.ClearAttachments();
            foreach (var draftAttachment in draft.Attachments)
            {
                // The temp file is named after the attachment and placed in its own folder, so
                // attachments with the same file name keep separate paths.
                var tempDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
                var tempFilePath = Path.Combine(tempDirectory, draftAttachment.Attachment.File.GetFileName());

                var fileContents = GetFileContents(ticketService, draftAttachment);
                // The bytes are written to disk because the attachment view model and the hash
                // both work from a file path.
                File.WriteAllBytes(tempFilePath, fileContents);
                var attachmentViewModel = attachmentsFactory.CreateAttachmentForExistingDraft(tempFilePath, filesystemAccessService.GetFileHash(tempFilePath), true);
                viewModel.FileUploadControlViewModel.AddAttachment(attachmentViewModel);
            }
        }

        /// <summary>
        /// Saved files are loaded from the ticket service by key. New files still carry their bytes
        /// in the draft.
        /// </summary>
        private static byte[] GetFileContents(TicketService ticketService, NoteDraftAttachment draftAttachment)
        {
            if (!draftAttachment.Attachment.File.Key.IsNew())
                // file already exists, get Contents from DB
                return ticketService.GetFileContents(draftAttachment.Attachment.File.Key);

            // file has just newly been dropped to this draft, contents are available in memory
            return draftAttachment.Attachment.File.Contents;
        }
    }
}
