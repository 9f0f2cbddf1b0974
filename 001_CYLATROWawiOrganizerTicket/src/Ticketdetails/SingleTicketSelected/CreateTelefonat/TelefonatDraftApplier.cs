using System.IO;
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateTelefonat;

using Core.Contracts.Filesystem;
using Core.Domain.Draft;
using Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;

internal static class TelefonatDraftApplier
{
    /// <summary>
    ///  Wendet einen in die Datenbank gespeicherten TelefonatDraft auf das übergebene ViewModel an.
    /// </summary>
    /// <param name="ticketService">Der <see cref="TicketService"/></param>
    /// <param name="filesystemAccessService">Der <see cref="IFilesystemAccessService"/></param>
    /// <param name="draft">Der <see cref="TelefonatDraft"/></param>
    /// <param name="viewModel">Das <see cref="CreateTelefonatViewModel"/></param>
    /// <param name="attachmentsFactory">Die <see cref="AttachmentViewModelFactory"/></param>
    internal static void ApplyTo(
        TicketService ticketService,
        IFilesystemAccessService filesystemAccessService,
        TelefonatDraft draft,
        CreateTelefonatViewModel viewModel,
        AttachmentViewModelFactory attachmentsFactory)
    {
        // Content, phone number and attachments are restored. Direction is not touched, so the
        // view model keeps whatever direction it already had.
        viewModel.ChangeDocumentData(draft.HtmlContent);
        viewModel.Telefonnummer = draft.TelephoneNumber;
        // Existing attachments are cleared first, so a restored draft never mixes with files from
        // the previous ticket.
        viewModel.FileUploadControlViewModel.ClearAttachments();

        foreach (var draftAttachment in draft.Attachments)
        {
            // Files go to their own folder in the temp folder under their original name, so two
            // attachments with the same name are kept apart.
            var fileDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var fileLocation = Path.Combine(fileDirectory, draftAttachment.Attachment.File.GetFileName());
            var fileContents = GetFileContents(ticketService, draftAttachment);
            File.WriteAllBytes(fileLocation, fileContents);
            // The hash is taken from the file just written, so it matches the restored bytes.
            viewModel.FileUploadControlViewModel.AddAttachment(attachmentsFactory.CreateAttachmentForExistingDraft(fileLocation, filesystemAccessService.GetFileHash(fileLocation), isRemovable: true));
        }
    }

    private static byte[] GetFileContents(TicketService ticketService, TelefonatDraftAttachment draftAttachment)
    {
        // A new file key means the bytes were never stored separately, so they come from the draft
        // itself. Otherwise they are loaded through the ticket service.
        if (draftAttachment.Attachment.File.Key.IsNew())
        {
            return draftAttachment.Attachment.File.Contents;
        }

        return ticketService.GetFileContents(draftAttachment.Attachment.File.Key);
    }
}
