/*
 * Builds TicketResponseData for outgoing replies, either from one recipient row of the
 * multi-ticket reply dialog or from the single-ticket message editor. Both paths normalize the
 * subject together with the request's unique id. The editor path also collects the copy and
 * blind-copy channels and picks a sender channel. It reuses a recipient channel whose address
 * equals the outbound mailbox address, and otherwise creates a new email channel.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected
{
    internal class TicketResponseDataFactory
    {
        internal TicketResponseData CreateTicketResponseData(
            RespondToMultipleTicketsTicketRecipientViewModel responseViewModel, AdditionalRespondInfo additionalRespondInfo,
            RespondToMultipleTicketsSet diagResult, ResponseChannel ausgangskanalResponseChannel,
            EmailEingangskanalKey matchingImapEingangskanalKey)
        {
            var validMessageSubject = MessageSubject.GetValidMessageSubject(diagResult.MessageSubject, additionalRespondInfo.EindeutigeId);
            // A multi-ticket reply has one recipient and no copies, and the same empty list
            // instance is passed for both the copy and the blind-copy channels.
            var selectedResponseChannels = new List<ResponseChannel> { responseViewModel.SelectedResponseChannel.GetResponseChannelModel() };
            var emptyList = new List<ResponseChannel>();
            return new TicketResponseData(responseViewModel.Key, diagResult.SelectedAusgangskanalKey,
                validMessageSubject, ausgangskanalResponseChannel, emptyList, emptyList, selectedResponseChannels, matchingImapEingangskanalKey);
        }

        internal TicketResponseData CreateTicketResponseData(CreateMessageViewModel createMessageViewModel,
            AdditionalRespondInfo additionalRespondInfos, TicketKey ticketKey, EmailEingangskanalKey matchingImapEingangskanalKey)
        {
            // A null selection yields an empty list, and OfType drops any selected item that is
            // not a ResponseChannelViewModel.
            var copyChannels = createMessageViewModel.SelectedCopyChannels
                ?.OfType<ResponseChannelViewModel>()
                .Select(responseChannelViewModel => responseChannelViewModel.GetResponseChannelModel()).ToList() ??
                              new List<ResponseChannel>();
            var blindChannels = createMessageViewModel.SelectedBlindCopyChannels
                ?.OfType<ResponseChannelViewModel>()
                .Select(responseChannelViewModel => responseChannelViewModel.GetResponseChannelModel()).ToList() ?? new List<ResponseChannel>();
            var validMessageSubject = MessageSubject.GetValidMessageSubject(createMessageViewModel.Subject, additionalRespondInfos.EindeutigeId); 
            // The selected response channel must be a ResponseChannelViewModel, because the cast
            // assumes it.
            var selectedResponseChannel = ((ResponseChannelViewModel)createMessageViewModel.SelectedResponseChannel).GetResponseChannelModel();
            var absenderResponseChannel = GetAbsenderResponseChannel(createMessageViewModel, additionalRespondInfos);
            return new TicketResponseData(ticketKey,
                createMessageViewModel.EmailAusgangskanalSelectionViewModel.SelectedAusgangskanal.Key,
                validMessageSubject, absenderResponseChannel, copyChannels, blindChannels,
                new List<ResponseChannel> { selectedResponseChannel }, matchingImapEingangskanalKey);


        }

        private static ResponseChannel GetAbsenderResponseChannel(CreateMessageViewModel createMessageViewModel,
            AdditionalRespondInfo additionalRespondInfos)
        {
            // If no recipient channel matches, the sender is a new email channel built from the
            // outbound address, with a default key and Availability.None.
            return GetOtherMatchingResponseChannel(createMessageViewModel, additionalRespondInfos.AusgangskanalMailadresse)
                ?? new ResponseChannel(new AntwortkanalKey(), OutputChannelType.Email,
                    additionalRespondInfos.AusgangskanalMailadresse, Availability.None);
        }

        /// <summary>
        /// Returns null when no selected recipient shares the address, which lets the caller fall
        /// back to a new channel.
        /// </summary>
        private static ResponseChannel? GetOtherMatchingResponseChannel(CreateMessageViewModel createMessageViewModel,
            string adress)
        {
            var selectedResponseChannel = ((ResponseChannelViewModel)createMessageViewModel.SelectedResponseChannel).GetResponseChannelModel();
            var copyChannels = createMessageViewModel.SelectedCopyChannels
                ?.OfType<ResponseChannelViewModel>()
                .Select(x => x.GetResponseChannelModel()).ToList() ?? new List<ResponseChannel>();
            var blindChannels = createMessageViewModel.SelectedBlindCopyChannels
                ?.OfType<ResponseChannelViewModel>()
                .Select(x => x.GetResponseChannelModel()).ToList() ?? new List<ResponseChannel>();
            // Searches the copy channels first, then the blind copies, then the main recipient.
            // The first address equal to the given one, ignoring case under the invariant culture,
            // wins. For example, if a copy and the main recipient share the address, the copy is
            // returned.
            return copyChannels.Concat(blindChannels).Concat(new[] { selectedResponseChannel })
                .FirstOrDefault(x => x.ResponseAddress.Equals(adress, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
