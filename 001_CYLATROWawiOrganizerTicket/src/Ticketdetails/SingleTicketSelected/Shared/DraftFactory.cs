/*
 * Builds draft objects from the current state of the phone-call, message and note views for the
 * selected ticket. Each draft gets a new key object and the selected ticket's key. Null text
 * fields are replaced with empty strings. The view's attachments are mapped one by one through the
 * given DraftAttachmentFactory into a list.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.Shared;

using CreateMessage;
using CreateNote;
using CreateTelefonat;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.UserManagement.Contracts;
using System.Collections.Generic;

internal sealed class DraftFactory
{
    internal TelefonatDraft CreateTelefonatDraft(
        CreateTelefonatModel currentTicket,
        CreateTelefonatViewModel viewModel,
        IUserAccountService userAccountService,
        DraftAttachmentFactory draftAttachmentFactory)
    {
        // SelectedDirection is read without a null check, so a direction must be selected. The
        // view model's constructor preselects the incoming direction.
        return new TelefonatDraft(
            new TelefonatDraftKey(),
            currentTicket.Key,
            viewModel.HtmlContent ?? string.Empty,
            viewModel.Telefonnummer ?? string.Empty,
            viewModel.SelectedDirection.Value,
            viewModel.FileUploadControlViewModel.GetAttachments()
                .Select(x => draftAttachmentFactory.BuildTelefonatDraftAttachment(userAccountService, x))
                .ToList());
    }

    internal MessageDraft CreateDraftFromMessage(
        CreateMessageModel currentSelectedTicket,
        CreateMessageViewModel viewModel,
        IUserAccountService userAccountService,
        DraftAttachmentFactory draftAttachmentFactory)
    {
        var fileDrafts = viewModel.FileUploadControlViewModel
            .GetAttachments()
            .Select(attachmentViewModel => draftAttachmentFactory.BuildMessageDraftAttachment(userAccountService, attachmentViewModel)).ToList();

        // If the selected channel is not a ResponseChannelViewModel, or none is selected, the
        // draft gets a null channel.
        var selectedChannel = (viewModel.SelectedResponseChannel as ResponseChannelViewModel)?.GetResponseChannelModel();

        // OfType drops items of any other type, and a null selection becomes an empty list, so
        // copy and blind-copy lists are never null.
        var blindCopyChannels = viewModel.SelectedBlindCopyChannels?
            .OfType<ResponseChannelViewModel>()
            .Select(x => x.GetResponseChannelModel())
            .ToList() ?? new List<ResponseChannel>();

        var copyChannels = viewModel.SelectedCopyChannels?
            .OfType<ResponseChannelViewModel>()
            .Select(x => x.GetResponseChannelModel())
            .ToList() ?? new List<ResponseChannel>();

        // The key is null when no outgoing channel is selected.
        var ausgangskanalKey = viewModel.EmailAusgangskanalSelectionViewModel.SelectedAusgangskanal?.Key;
        // Copy channels are passed before blind-copy channels, in the order the constructor
        // expects them.
        return new MessageDraft(
            new MessageDraftKey(),
            currentSelectedTicket.Key,
            ausgangskanalKey,
            viewModel.Subject ?? string.Empty,
            viewModel.HtmlContent ?? string.Empty,
            selectedChannel,
            copyChannels,
            blindCopyChannels,
            fileDrafts);
    }

    /// <summary>
    /// Unlike the other two builders, this one takes the user key directly instead of the user
    /// account service.
    /// </summary>
    internal NoteDraft CreateNoteDraft(
        CreateNoteModel currentSelectedTicket,
        CreateNoteViewModel viewModel,
        BenutzerKey benutzerKey,
        DraftAttachmentFactory draftAttachmentFactory)
    {
        return new NoteDraft(
            new NoteDraftKey(),
            currentSelectedTicket.Key,
            viewModel.HtmlContent ?? string.Empty,
            viewModel.FileUploadControlViewModel.GetAttachments()
                .Select(x => draftAttachmentFactory.BuildNoteDraftAttachment(benutzerKey, x))
                .ToList());
    }
}
