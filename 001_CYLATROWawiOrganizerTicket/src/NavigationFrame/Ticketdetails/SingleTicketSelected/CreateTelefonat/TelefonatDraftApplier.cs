/*
 * Loads a stored telefonat draft into the form: content and phone number are copied, the
 * attachment list is cleared and rebuilt. Each attachment's bytes come from the draft itself when
 * its file key is new, otherwise from the ticket service. The bytes are written to a fresh temp
 * folder, hashed through the filesystem service and added as an attachment view model for an
 * existing draft. Temp files written here are not removed in this code.
 */
using System.IO;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateTelefonat
{
    internal static class TelefonatDraftApplier
    {
        internal static void ApplyTo(TicketService ticketService, IFilesystemAccessService filesystemAccessService, TelefonatDraft draft, CreateTelefonatViewModel viewModel, AttachmentViewModelFactory attachmentsFactory)
        {
            // The selected direction is left as the form has it; only content, phone number and
            // attachments come from the draft.
            viewModel.ChangeDocumentData(draft.HtmlContent);
            viewModel.Telefonnummer = draft.TelephoneNumber;

            //Order matters
            viewModel.FileUploadControlViewModel.ClearAttachments();

            foreach (var attachment in draft.Attachments)
            {
                // The file goes to its own new folder in the temp folder under its own file name, so two attachments
                // with the same name do not overwrite each other there.
                var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(folder);
                var file = Path.Combine(folder, attachment.Attachment.File.GetFileName());
                var fileContents = GetFileContents(ticketService, attachment);
                File.WriteAllBytes(file, fileContents);

                var attachmentViewModel = attachmentsFactory.CreateAttachmentForExistingDraft(file, filesystemAccessService.GetFileHash(file), true);
                viewModel.FileUploadControlViewModel.AddAttachment(attachmentViewModel);
            }
        }

        private static byte[] GetFileContents(TicketService ticketService, TelefonatDraftAttachment draftAttachment)
        {
            // A new key means the file has never been stored, so its bytes can only be in the
            // draft; stored files are fetched by key.
            if (draftAttachment.Attachment.File.Key.IsNew())
            {
                return draftAttachment.Attachment.File.Contents;
            }

            return ticketService.GetFileContents(draftAttachment.Attachment.File.Key);
        }
    }
}
