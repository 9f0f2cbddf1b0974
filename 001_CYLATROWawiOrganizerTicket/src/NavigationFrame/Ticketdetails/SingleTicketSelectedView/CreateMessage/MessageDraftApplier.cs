/*
 * Puts a saved message draft back into a CreateMessageViewModel: the recipient, subject, HTML
 * body, outbound e-mail channel, CC and BCC recipients, and attachments. Recipients are matched by
 * address against the view model's available channels, so the view model must already hold those
 * channels before RestoreDraft runs. Attachment bytes come either from the draft itself, from a
 * local file, or from the ticket service for stored files. They are written to temporary files,
 * which are then added to the attachments control.
 */
using System.IO;
using System.Linq;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateMessage
{
    internal class MessageDraftApplier
    {
        /// <summary>
        /// Returns the first available channel whose Receiver equals the address exactly, or null
        /// when none matches.
        /// </summary>
        private static ResponseChannelViewModel GetResponseChannel(CreateMessageViewModel viewModel, string adress)
        {
            return viewModel.AvailableMessageChannels.FirstOrDefault(x => x.Receiver == adress);
        }

        /// <summary>
        /// Lädt einen gespeicherten Nachrichtenentwurf.
        /// </summary>
        /// <param name="ticketService">Service des vorgangs um dateiinhalte zu übergeben</param>
        /// <param name="filesystemAccessService"> Dienst um Dateien im Dateisystem auszugeben</param>
        /// <param name="draft">Gespeicherter Entwurf.</param>
        /// <param name="viewModel">ViewModel des zu erstellenden Messagecontrols.</param>
        /// <param name="attachmentsFactory">Vorlage um bestehende anhänge aus der datenbank zu erstellen.</param>
        internal static void RestoreDraft(TicketService ticketService, IFilesystemAccessService filesystemAccessService, MessageDraft draft, CreateMessageViewModel viewModel, AttachmentViewModelFactory attachmentsFactory)
        {
            // When the draft has no recipient, the current selection is left as it was. When the
            // draft's address is no longer available, the selection becomes null, and the
            // recipient rule then reports that no recipient is set.
            if (draft.ResponseChannel != null)
            {
                viewModel.SelectedResponseChannel = GetResponseChannel(viewModel, draft.ResponseChannel.ResponseAddress);
            }

            viewModel.Subject = draft.Subject;
            viewModel.ChangeDocumentData(draft.HtmlContent);

            // SingleOrDefault throws if two outbound channels share the key. If none matches, the
            // current selection stays.
            var outboundChannelToSelect = viewModel.EmailAusgangskanalSelectionViewModel.AvailableAusgangskanaele.SingleOrDefault(
                x => x.Key == draft.AusgangskanalKey);
            if (outboundChannelToSelect != null)
            {
                viewModel.EmailAusgangskanalSelectionViewModel.SelectedAusgangskanal = outboundChannelToSelect;
            }

            
            // Addresses with no matching channel become null entries here. OfType<object> drops
            // them, so such CC recipients disappear silently.
            var copyResponseChannels = draft.CcChannels.Select(ccChannel => GetResponseChannel(viewModel, ccChannel.ResponseAddress)).ToList();
            viewModel.SelectedCopyChannels =  copyResponseChannels.OfType<object>().ToList();

         
            var blindCopyResponseChannels = draft.BccChannels.Select(bccChannel =>
                GetResponseChannel(viewModel, bccChannel.ResponseAddress)).ToList();
            // BCC recipients follow the same rule: an address with no matching channel is dropped.
            viewModel.SelectedBlindCopyChannels =  blindCopyResponseChannels.OfType<object>().ToList();

            //attachments
            viewModel.FileUploadControlViewModel.ClearAttachments();
            // Existing attachments were cleared just before this loop, so the draft's attachments
            // replace them rather than adding to them.
            foreach (var draftAttachment in draft.Attachments)
            {
                // Files are written under their own name to a separate folder inside the temp folder,
                // so two attachments with the same name do not overwrite each other there.
                var directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                var path = Path.Combine(directory, draftAttachment.Attachment.File.GetFileName());
                var content = GetFileContent(ticketService, draftAttachment);

                // The directory is created only after content is found, so an attachment with no
                // content leaves no empty folder behind and is skipped.
                if (content == null) continue;
                Directory.CreateDirectory(directory);
                File.WriteAllBytes(path, content);
                // The hash is computed from the file just written, so it matches the restored
                // bytes.
                viewModel.FileUploadControlViewModel.AddAttachment(attachmentsFactory.CreateAttachmentForExistingDraft(
                    path,
                    filesystemAccessService.GetFileHash(path),
                    addCommandsAndEventHandler: true));
            }
        }

        /// <summary>
        /// Files whose key is new are not stored yet. Their bytes are taken from memory first, then
        /// from the original path on disk, and otherwise null is returned. Stored files are always
        /// fetched from the ticket service.
        /// </summary>
        private static byte[] GetFileContent(TicketService ticketService, MessageDraftAttachment draftAttachment)
        {
            if (draftAttachment.Attachment.File.Key.IsNew())
            {
                if (draftAttachment.Attachment.File.Contents != null)
                {
                    return draftAttachment.Attachment.File.Contents;
                }
                if (File.Exists(draftAttachment.Attachment.File.Path))
                {
                    return File.ReadAllBytes(draftAttachment.Attachment.File.Path);
                }

                return null;

            }

            return ticketService.GetFileContents(draftAttachment.Attachment.File.Key);
        }
    }
}
