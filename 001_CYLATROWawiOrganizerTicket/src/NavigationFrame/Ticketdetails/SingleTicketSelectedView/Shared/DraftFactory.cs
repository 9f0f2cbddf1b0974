/*
 * Builds phone-call, message and note drafts from the current ticket model and the values entered
 * in the matching create view model. Each method gives the draft a new key and ties it to the
 * ticket's key. It replaces null text fields with empty strings. It turns the upload control's
 * attachments into draft attachments through the DraftAttachmentFactory it is given. The factory
 * keeps no state, so callers pass in the user service or user key that each attachment builder
 * needs.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.Shared;

using System.Collections.Generic;
using System.Linq;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateMessage;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateNote;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateTelefonat;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using CYLATRO.Wawi.UserManagement.Contracts;

internal sealed class DraftFactory
{
    /// <summary>
    /// Requires a chosen call direction: SelectedDirection is read with the null-forgiving operator
    /// and then Value, so calling this before a direction is selected fails instead of producing a
    /// draft.
    /// </summary>
    internal TelefonatDraft CreateTelefonatDraft(CreateTelefonatModel currentTicket, CreateTelefonatViewModel viewModel,
        IUserAccountService userAccountService, DraftAttachmentFactory draftAttachmentFactory)
    {
        return new TelefonatDraft(
            new TelefonatDraftKey(),
            currentTicket.Key,
            viewModel.HtmlContent ?? string.Empty,
            viewModel.Telefonnummer ?? string.Empty,
            viewModel.SelectedDirection!.Value,
            viewModel.FileUploadControlViewModel.GetAttachments()
                .Select(x => draftAttachmentFactory.BuildTelefonatDraftAttachment(userAccountService, x))
                .ToList()
        );
    }

    internal MessageDraft CreateDraftFromMessage(CreateMessageModel currentSelectedTicket,
        CreateMessageViewModel viewModel, IUserAccountService userAccountService,
        DraftAttachmentFactory draftAttachmentFactory)
    {
        var attachmentDrafts = viewModel.FileUploadControlViewModel.GetAttachments()
            .Select(attachmentViewModel =>
                draftAttachmentFactory.BuildMessageDraftAttachment(userAccountService, attachmentViewModel)).ToList();

        // Only a selection of type ResponseChannelViewModel is converted; if there is no selection
        // or it is another type, responseChannel stays null.
        var responseChannel = (viewModel.SelectedResponseChannel as ResponseChannelViewModel)?.GetResponseChannelModel();
        // The copy and blind-copy lists skip entries of other types and become empty lists, never
        // null, when nothing is selected.
        var copyChannels = viewModel.SelectedCopyChannels?.OfType<ResponseChannelViewModel>()
            .Select(x => x.GetResponseChannelModel()).ToList() ?? new List<ResponseChannel>();
        var blindCopyChannels = viewModel.SelectedBlindCopyChannels?.OfType<ResponseChannelViewModel>()
            .Select(x => x.GetResponseChannelModel()).ToList() ?? new List<ResponseChannel>();
        // With no outgoing channel selected, the draft gets a null key here.
        var ausgangskanalKey = viewModel.EmailAusgangskanalSelectionViewModel.SelectedAusgangskanal?.Key;
        return new MessageDraft(
            new MessageDraftKey(),
            currentSelectedTicket.Key,
            ausgangskanalKey,
            viewModel.Subject ?? string.Empty,
            viewModel.HtmlContent ?? string.Empty,
            responseChannel,
            copyChannels,
            blindCopyChannels,
            attachmentDrafts
        );
    }

    /// <summary>
    /// Unlike the other two builders, this one passes the user key straight to the attachment
    /// factory instead of the user account service.
    /// </summary>
    internal NoteDraft CreateNoteDraft(CreateNoteModel currentSelectedTicket, CreateNoteViewModel viewModel,
        BenutzerKey benutzerKey, DraftAttachmentFactory draftAttachmentFactory) =>
        new(
            new NoteDraftKey(),
            currentSelectedTicket.Key,
            viewModel.HtmlContent ?? string.Empty,
            viewModel.FileUploadControlViewModel.GetAttachments()
                .Select(x => draftAttachmentFactory.BuildNoteDraftAttachment(benutzerKey, x)).ToList()
        );
}
