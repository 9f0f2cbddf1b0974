/*
 * Loads a stored TelefonatDraft into the editor view model. It sets the HTML content and
 * Telefonnummer, replaces the attachment list, and writes each attachment's bytes to a fresh
 * temporary file, from which a new attachment view model is built with that file's hash.
 */
using System.IO;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;


namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateTelefonat;

internal static class TelefonatDraftApplier
{
    internal static void ApplyTo(TicketService ticketService, IFilesystemAccessService filesystemAccessService, TelefonatDraft draft, CreateTelefonatViewModel viewModel, AttachmentViewModelFactory attachmentsFactory)
    {
        viewModel.ChangeDocumentData(draft.HtmlContent);
        viewModel.Telefonnummer = draft.TelephoneNumber;

        // The list is cleared first, so the draft's attachments replace the current ones instead
        // of being added to them.
        viewModel.FileUploadControlViewModel.ClearAttachments();

        foreach (var draftAttachment in draft.Attachments)
        {
            // Each attachment gets its own temporary folder, so attachments with the same name
            // keep separate files.
            var temporaryDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var temporaryFilePath = Path.Combine(temporaryDirectory, draftAttachment.Attachment.File.GetFileName());

            var fileContents = GetFileContents(ticketService, draftAttachment);
            File.WriteAllBytes(temporaryFilePath, fileContents);

            // The hash is computed from the temporary file just written, so it reflects the bytes
            // that were actually restored.
            viewModel.FileUploadControlViewModel.AddAttachment(attachmentsFactory.CreateAttachmentForExistingDraft(temporaryFilePath, filesystemAccessService.GetFileHash(temporaryFilePath), true));
        }
    }

    /// <summary>
    /// Attachments whose file key is new use the bytes stored in the draft, such as those filled in
    /// when drafts are saved. Others are fetched from the ticket service by key.
    /// </summary>
    private static byte[] GetFileContents(TicketService ticketService, TelefonatDraftAttachment draftAttachment)
    {
        return draftAttachment.Attachment.File.Key.IsNew()
            ? draftAttachment.Attachment.File.Contents
            : ticketService.GetFileContents(draftAttachment.Attachment.File.Key);
    }
}
