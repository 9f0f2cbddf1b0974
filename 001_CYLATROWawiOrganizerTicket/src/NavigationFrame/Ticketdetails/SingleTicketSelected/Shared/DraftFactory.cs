/*
 * Turns the current state of the create forms into draft objects for a ticket. Each method maps
 * the form's attachment view models to draft attachments through the given DraftAttachmentFactory,
 * then builds a draft with a new draft key and the ticket's key. Text fields that are null become
 * empty strings, so drafts never carry null text. Telefonat drafts add phone number and direction;
 * message drafts add the outgoing channel, reply channel and copy and blind copy channels; note
 * drafts take a user key directly instead of an account service. The drafts are not stored here;
 * callers add them to their own draft collections.
 */
using System.Linq;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.Shared
{
    internal sealed class DraftFactory
    {
        internal TelefonatDraft CreateTelefonatDraft(CreateTelefonat.CreateTelefonatModel currentTicket, CreateTelefonat.CreateTelefonatViewModel viewModel,
            IUserAccountService userAccountService, DraftAttachmentFactory draftAttachmentFactory)
        {
            // Attachments are mapped and materialized with ToList at once, so the draft holds a
            // fixed list rather than a query over the view model.
            var newAttachments = viewModel.FileUploadControlViewModel
                .GetAttachments()
                .Select(x =>
                {
                    return draftAttachmentFactory.BuildTelefonatDraftAttachment(userAccountService, x);
                })
                .ToList();

            // SelectedDirection must not be null, because its Value is read without a null check.
            var draft = new TelefonatDraft(
                new TelefonatDraftKey(),
                currentTicket.Key,
                viewModel.HtmlContent ?? string.Empty,
                viewModel.Telefonnummer ?? string.Empty,
                viewModel.SelectedDirection.Value,
                newAttachments);

            return draft;
        }

        internal MessageDraft CreateDraftFromMessage(CreateMessage.CreateMessageModel currentSelectedTicket, CreateMessage.CreateMessageViewModel viewModel,
            IUserAccountService userAccountService, DraftAttachmentFactory draftAttachmentFactory)
        {
            var newAttachments = viewModel.FileUploadControlViewModel.GetAttachments()
                .Select(attachmentViewModel =>
                {
                    return draftAttachmentFactory.BuildMessageDraftAttachment(userAccountService, attachmentViewModel);
                })
                .ToList();

            // The selection is null when nothing is chosen or when the chosen item is not a
            // ResponseChannelViewModel.
            var responseChannel = (viewModel.SelectedResponseChannel as ResponseChannelViewModel)?.GetResponseChannelModel();

            // Items of other types are skipped, and a null selection gives an empty list, so the
            // draft's copy list is never null.
            var copyChannels = viewModel.SelectedCopyChannels?
                                    .OfType<ResponseChannelViewModel>()
                                    .Select(x => x.GetResponseChannelModel())
                                    .ToList() ??
                               new System.Collections.Generic.List<Core.Domain.Ticket.ResponseChannel>();

            // Same rule as the copy channels: other item types are skipped, and a null selection
            // yields an empty list.
            var blindCopyChannels = viewModel.SelectedBlindCopyChannels?
                                        .OfType<ResponseChannelViewModel>()
                                        .Select(x => x.GetResponseChannelModel())
                                        .ToList() ??
                                    new System.Collections.Generic.List<Core.Domain.Ticket.ResponseChannel>();

            // Null when no outgoing channel is selected; the draft stores the key as optional.
            AusgangskanalKey? ausgangskanal = viewModel.EmailAusgangskanalSelectionViewModel.SelectedAusgangskanal?.Key;
            
            var draft = new MessageDraft(
                new MessageDraftKey(),
                currentSelectedTicket.Key,
                ausgangskanal,
                viewModel.Subject ?? string.Empty,
                viewModel.HtmlContent ?? string.Empty,
                responseChannel,
                copyChannels,
                blindCopyChannels,
                newAttachments);

            return draft;
        }

        /// <summary>
        /// Takes the user key itself, unlike the other methods, which receive the account service
        /// and pass it on to the attachment factory.
        /// </summary>
        internal NoteDraft CreateNoteDraft(CreateNote.CreateNoteModel currentSelectedTicket, CreateNote.CreateNoteViewModel viewModel,
            BenutzerKey benutzerKey, DraftAttachmentFactory draftAttachmentFactory)
        {
            var newChatAttachments = viewModel.FileUploadControlViewModel
                .GetAttachments()
                .Select(x =>
                {
                    return draftAttachmentFactory.BuildNoteDraftAttachment(benutzerKey, x);
                })
                .ToList();

            var noteDraft = new NoteDraft(new NoteDraftKey(),
                currentSelectedTicket.Key,
                viewModel.HtmlContent ?? string.Empty,
                newChatAttachments);

            return noteDraft;
        }
    }
}
