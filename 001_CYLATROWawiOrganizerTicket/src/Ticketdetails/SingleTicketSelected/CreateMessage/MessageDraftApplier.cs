/*
 * Restores a saved MessageDraft into a CreateMessageViewModel: recipient, subject, HTML body,
 * outgoing channel, cc, bcc and attachments. Addresses are matched against
 * AvailableMessageChannels by ordinal comparison with Receiver. For each attachment, bytes are
 * taken from the draft's in-memory contents, from its local file path or from the ticket service.
 * They are written to a fresh temp file, which is then added to the attachment list.
 */
using System.IO;
using System.Linq;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage
{
    internal sealed class MessageDraftApplier
    {
        /// <summary>
        /// Returns null when no available channel has exactly this receiver.
        /// </summary>
        private static ResponseChannelViewModel GetResponseChannel(CreateMessageViewModel viewModel, string adress)
        {
            return viewModel.AvailableMessageChannels.FirstOrDefault(x => string.Equals(x.Receiver, adress, System.StringComparison.Ordinal));
        }

        internal static void RestoreDraft(TicketService ticketService,
            IFilesystemAccessService filesystemAccessService,
            MessageDraft draft,
            CreateMessageViewModel viewModel,
            AttachmentViewModelFactory attachmentsFactory)
        {
            // Without a draft recipient, the current selection is kept; with an address that is
            // not in the list, the selection becomes null, which RecipientValidationRule then
            // reports as missing.
            if (draft.ResponseChannel != null)
            {
                viewModel.SelectedResponseChannel = GetResponseChannel(viewModel, draft.ResponseChannel.ResponseAddress);
            }

            viewModel.Subject = draft.Subject;
            viewModel.ChangeDocumentData(draft.HtmlContent);

            // SingleOrDefault throws if two channels share the key; when none matches, the current
            // outgoing channel is kept.
            EmailAusgangskanalViewModel emailAusgangskanalVM = viewModel.EmailAusgangskanalSelectionViewModel.AvailableAusgangskanaele.SingleOrDefault(x => x.Key == draft.AusgangskanalKey);
            if (emailAusgangskanalVM != null)
            {
                viewModel.EmailAusgangskanalSelectionViewModel.SelectedAusgangskanal = emailAusgangskanalVM;
            }

            // Addresses that match no channel map to null, and OfType<object> drops those nulls;
            // for example, three cc addresses with one unknown yield two selected channels.
            var responseChannelViewModels = draft.CcChannels.Select(ccChannel => GetResponseChannel(viewModel, ccChannel.ResponseAddress)).ToList();
            viewModel.SelectedCopyChannels = responseChannelViewModels.OfType<object>().ToList();
            var bccChannelViewModels = draft.BccChannels.Select(bccChannel => GetResponseChannel(viewModel, bccChannel.ResponseAddress)).ToList();
            viewModel.SelectedBlindCopyChannels = bccChannelViewModels.OfType<object>().ToList();

            // Cleared first so that restoring replaces the attachments instead of adding to them.
            viewModel.FileUploadControlViewModel.ClearAttachments();
            foreach (MessageDraftAttachment draftAttachment in draft.Attachments)
            {
                // Each file gets its own temp subfolder, so attachments with the same name
                // keep separate files.
                string tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), draftAttachment.Attachment.File.GetFileName());
                byte[] fileContent = GetFileContent(ticketService, draftAttachment);
                // Attachments whose content cannot be obtained are skipped entirely.
                if (fileContent != null)
                {
                    // The random subfolder has to exist before WriteAllBytes can write into it.
                    Directory.CreateDirectory(Path.GetDirectoryName(tempFile));
                    File.WriteAllBytes(tempFile, fileContent);
                    // The hash is taken from the temp file just written, not from the draft's
                    // source.
                    viewModel.FileUploadControlViewModel.AddAttachment(attachmentsFactory.CreateAttachmentForExistingDraft(tempFile, filesystemAccessService.GetFileHash(tempFile), true));
                }
            }
        }

        /// <summary>
        /// A new key means the file is not stored by the ticket service. In that case the in-memory
        /// contents win, then the file at Path, and null is returned if that file no longer exists.
        /// Stored files are fetched through the service.
        /// </summary>
        private static byte[] GetFileContent(TicketService ticketService, MessageDraftAttachment draftAttachment)
        {
            if (draftAttachment.Attachment.File.Key.IsNew())
            {
                if (draftAttachment.Attachment.File.Contents != null)
                {
                    return draftAttachment.Attachment.File.Contents;
                }

                return File.Exists(draftAttachment.Attachment.File.Path) ? File.ReadAllBytes(draftAttachment.Attachment.File.Path) : null;
            }

            return ticketService.GetFileContents(draftAttachment.Attachment.File.Key);
        }
    }
}
