/*
 * Fills a CreateMessageViewModel from a saved message draft: it sets the recipient, subject, HTML
 * body, outgoing channel, CC and BCC channels, and then rebuilds the attachments. Draft addresses
 * are matched against the view model's available channels by exact, case-sensitive text. Each
 * attachment is written to the system temp folder and then added as a new attachment view model.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;
using System;
using System.IO;
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage
{
    internal sealed class MessageDraftApplier
    {
        /// <summary>
        /// Returns the first available channel whose Receiver is exactly equal to the address, or
        /// null when none matches.
        /// </summary>
        private static ResponseChannelViewModel GetResponseChannel(CreateMessageViewModel viewModel, string adress)
        {
            return viewModel.AvailableMessageChannels.FirstOrDefault(x => string.Equals(x.Receiver, adress, StringComparison.Ordinal));
        }

        internal static void RestoreDraft(
            TicketService ticketService,
            IFilesystemAccessService filesystemAccessService,
            MessageDraft draft,
            CreateMessageViewModel viewModel,
            AttachmentViewModelFactory attachmentsFactory)
        {
            // When the draft has no recipient, the current selection is kept. When it has one that
            // matches no available channel, the selection becomes null.
            if (draft.ResponseChannel != null)
            {
                viewModel.SelectedResponseChannel = GetResponseChannel(viewModel, draft.ResponseChannel.ResponseAddress);
            }

            viewModel.Subject = draft.Subject;
            viewModel.ChangeDocumentData(draft.HtmlContent);

            var availableEmailAusgangskanaele = viewModel.EmailAusgangskanalSelectionViewModel.AvailableAusgangskanaele;

            // SingleOrDefault throws if several available channels share the draft's key. When
            // none matches, the current choice is kept.
            var selectedEmailAusgangskanal = availableEmailAusgangskanaele.SingleOrDefault(x => x.Key == draft.AusgangskanalKey);

            if (selectedEmailAusgangskanal != null)
            {
                viewModel.EmailAusgangskanalSelectionViewModel.SelectedAusgangskanal = selectedEmailAusgangskanal;
            }

            var newCcChannels = draft
                .CcChannels
                .Select(x => GetResponseChannel(viewModel, x.ResponseAddress)).ToList();

            // OfType<object> drops nulls, so CC addresses with no matching channel are left out.
            // For example, drafts with CC a and b, where only a is available, restore only a.
            viewModel.SelectedCopyChannels = newCcChannels.OfType<object>().ToList();

            var newBccChannels = draft
                .BccChannels
                .Select(x => GetResponseChannel(viewModel, x.ResponseAddress)).ToList();

            viewModel.SelectedBlindCopyChannels = newBccChannels.OfType<object>().ToList();

            // Existing attachments are cleared first, so restoring does not add the draft's files
            // on top of ones already in the list.
            viewModel.FileUploadControlViewModel.ClearAttachments();

            foreach (var attachment in draft.Attachments)
            {
                // Uses only the file's name. Two attachments with the same name write the same
                // temp path, and the later write replaces the earlier one.
                var tempFileName = Path.Combine(Path.GetTempPath(), attachment.Attachment.File.GetFileName());

                var fileContent = GetFileContent(ticketService, attachment);
                // Attachments whose content cannot be found are skipped without an error.
                if (fileContent != null)
                {
                    File.WriteAllBytes(tempFileName, fileContent);

                    viewModel.FileUploadControlViewModel.AddAttachment(attachmentsFactory.CreateAttachmentForExistingDraft(tempFileName, filesystemAccessService.GetFileHash(tempFileName), isTicketAttachment: true));
                }
            }
        }

        /// <summary>
        /// Unsaved files (new key) come from their in-memory contents, or else from their path on
        /// disk, or give null if neither exists. Saved files are loaded through the ticket service.
        /// </summary>
        private static byte[] GetFileContent(TicketService ticketService, MessageDraftAttachment draftAttachment)
        {
            if (draftAttachment.Attachment.File.Key.IsNew())
            {
                if (draftAttachment.Attachment.File.Contents != null)
                {
                    return draftAttachment.Attachment.File.Contents;
                }
                else if (File.Exists(draftAttachment.Attachment.File.Path))
                {
                    return File.ReadAllBytes(draftAttachment.Attachment.File.Path);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return ticketService.GetFileContents(draftAttachment.Attachment.File.Key);
            }
        }
    }
}
