/*
 * Builds TicketResponseData from a filled-in reply. One overload serves a recipient of the
 * multi-ticket response dialog and the other serves the single-ticket message editor. Both
 * overloads make the subject unique and send to exactly one To channel, taken from the selected
 * response channel. The editor overload also gathers Cc and Bcc channels and chooses the sender
 * channel: it looks for a selected recipient whose address matches the outbound mailbox address
 * and otherwise falls back to a newly built email channel.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected;

internal class TicketResponseDataFactory
{
    /// <summary>
    /// Used per recipient of a multi-ticket response: Cc and Bcc stay empty, and the sender channel
    /// comes in from the caller.
    /// </summary>
    internal TicketResponseData CreateTicketResponseData(RespondToMultipleTicketsTicketRecipientViewModel responseViewModel, AdditionalRespondInfo additionalRespondInfo, RespondToMultipleTicketsSet diagResult, ResponseChannel ausgangskanalResponseChannel, CYLATRO.Data.Contracts.Keys.Ticketsystem.EmailEingangskanalKey matchingImapEingangskanalKey)
    {
        // The subject is made unique with EindeutigeId, the same way the other overload does it.
        var eindeutigeMessageSubject = MessageSubject.GetValidMessageSubject(diagResult.MessageSubject, additionalRespondInfo.EindeutigeId);
        var toResponseChannels = new []
        {
            responseViewModel.SelectedResponseChannel.GetResponseChannelModel()
        }.ToList();
        // One empty list instance serves as both the Cc and the Bcc argument.
        var emptyResponseChannels = new List<ResponseChannel>();
        return new TicketResponseData(
            ticketkey: responseViewModel.Key,
            emailAusgangskanal: diagResult.SelectedAusgangskanalKey,
            topic: eindeutigeMessageSubject,
            ausgangskanalResponseChannel: ausgangskanalResponseChannel,
            ccResponseChannels: emptyResponseChannels,
            bccResponseChannels: emptyResponseChannels,
            toResponseChannels: toResponseChannels,
            matchingImapEingangskanalKey
            );
    }

    internal TicketResponseData CreateTicketResponseData(CreateMessageViewModel createMessageViewModel, AdditionalRespondInfo additionalRespondInfos, CYLATRO.Data.Contracts.Keys.Ticketsystem.TicketKey ticketKey, CYLATRO.Data.Contracts.Keys.Ticketsystem.EmailEingangskanalKey matchingImapEingangskanalKey)
    {
        // A null selection yields an empty list, and entries that are not ResponseChannelViewModel
        // are dropped.
        var ccResponseChannels = createMessageViewModel.SelectedCopyChannels?.OfType<ResponseChannelViewModel>()
            .Select(responseChannelViewModel => responseChannelViewModel.GetResponseChannelModel()).ToList() ?? new List<ResponseChannel>();
        var bccResponseChannels = createMessageViewModel.SelectedBlindCopyChannels?.OfType<ResponseChannelViewModel>()
            .Select(responseChannelViewModel => responseChannelViewModel.GetResponseChannelModel()).ToList() ?? new List<ResponseChannel>();
        var eindeutigeMessageSubject = MessageSubject.GetValidMessageSubject(createMessageViewModel.Subject, additionalRespondInfos.EindeutigeId);
        // Requires a selected response channel of type ResponseChannelViewModel; a null selection
        // or another type throws here.
        var toResponseChannel = ((ResponseChannelViewModel)createMessageViewModel.SelectedResponseChannel).GetResponseChannelModel();
        // The To, Cc and Bcc channels are rebuilt inside this call to find the sender.
        var absenderResponseChannel = GetAbsenderResponseChannel(createMessageViewModel, additionalRespondInfos);
        return new TicketResponseData(
            ticketkey: ticketKey,
            emailAusgangskanal: createMessageViewModel.EmailAusgangskanalSelectionViewModel.SelectedAusgangskanal.Key,
            topic: eindeutigeMessageSubject,
            ausgangskanalResponseChannel: absenderResponseChannel,
            ccResponseChannels: ccResponseChannels,
            bccResponseChannels: bccResponseChannels,
            toResponseChannels: new[]{toResponseChannel}.ToList(),
            matchingImapEingangskanalKey: matchingImapEingangskanalKey);
    }

    /// <summary>
    /// Prefers a chosen recipient channel that has the outbound address. Otherwise it builds an
    /// email channel for that address with a new default AntwortkanalKey and Availability.None.
    /// </summary>
    private static ResponseChannel GetAbsenderResponseChannel(CreateMessageViewModel createMessageViewModel, AdditionalRespondInfo additionalRespondInfos)
    {
        return GetOtherMatchingResponseChannel(createMessageViewModel, additionalRespondInfos.AusgangskanalMailadresse)
                        ?? new ResponseChannel(
                            antwortkanalKey: new CYLATRO.Data.Contracts.Keys.Ticketsystem.AntwortkanalKey(),
                            outputChannelType: CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations.OutputChannelType.Email,
                            responseAddress: additionalRespondInfos.AusgangskanalMailadresse,
                            sendOrders: Availability.None);
    }

    /// <summary>
    /// Like the caller, this treats a null Cc or Bcc selection as an empty list.
    /// </summary>
    private static ResponseChannel GetOtherMatchingResponseChannel(CreateMessageViewModel createMessageViewModel, string adress)
    {
        var toResponseChannel = ((ResponseChannelViewModel)createMessageViewModel.SelectedResponseChannel).GetResponseChannelModel();
        var ccResponseChannels = createMessageViewModel.SelectedCopyChannels?.OfType<ResponseChannelViewModel>()
            .Select(x => x.GetResponseChannelModel()).ToList() ?? new List<ResponseChannel>();
        var bccResponseChannels = createMessageViewModel.SelectedBlindCopyChannels?.OfType<ResponseChannelViewModel>()
            .Select(x => x.GetResponseChannelModel()).ToList() ?? new List<ResponseChannel>();
        var allPossibleResponseChannels = ccResponseChannels
            .Concat(bccResponseChannels)
            .Concat(toResponseChannel.YieldToArray());
        // Cc is searched first, then Bcc, then To, and the first case-insensitive match wins. For
        // example, if the outbound address equals both a Cc entry and the To channel up to letter
        // case, the Cc channel is returned. A null address matches nothing, which sends the caller
        // to its fallback.
        return allPossibleResponseChannels
            .FirstOrDefault(x => x.ResponseAddress.Equals(adress, System.StringComparison.InvariantCultureIgnoreCase));
    }
}
