/*
 * Builds the TicketResponseData for sending a reply, with one overload per source screen. The
 * first takes a row of the multi-ticket dialog plus the dialog's shared result, and uses the row's
 * single chosen channel as recipient with no copies. The second reads a CreateMessageViewModel,
 * turns its copy, blind-copy and recipient selections into ResponseChannel models, and picks the
 * sender channel through GetAbsenderResponseChannel. Both run the subject through
 * MessageSubject.GetValidMessageSubject with the ticket's EindeutigeId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateMessage;
using Availability = CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Availability;
using RespondToMultipleTicketsTicketRecipientViewModel =
    CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView.RespondToMultipleTickets.RespondToMultipleTicketsTicketRecipientViewModel;
using RespondToMultipleTicketsSet =
    CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView.RespondToMultipleTickets.RespondToMultipleTicketsSet;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView
{
    internal class TicketResponseDataFactory
    {
        internal TicketResponseData CreateTicketResponseData(
            RespondToMultipleTicketsTicketRecipientViewModel responseViewModel,
            AdditionalRespondInfo additionalRespondInfo, RespondToMultipleTicketsSet diagResult,
            ResponseChannel ausgangskanalResponseChannel,
            EmailEingangskanalKey matchingImapEingangskanalKey)
        {
            // One empty list serves as both the copy and the blind-copy channels, so those two
            // arguments are the same instance.
            var emptyChannels = new List<ResponseChannel>();

            // The passed Ausgangskanal channel fills the sender slot that the other overload fills
            // from GetAbsenderResponseChannel.
            return new TicketResponseData(
                responseViewModel.Key,
                diagResult.SelectedAusgangskanalKey,
                MessageSubject.GetValidMessageSubject(diagResult.MessageSubject, additionalRespondInfo.EindeutigeId),
                ausgangskanalResponseChannel,
                emptyChannels,
                emptyChannels,
                new List<ResponseChannel> {responseViewModel.SelectedResponseChannel.GetResponseChannelModel()},
                matchingImapEingangskanalKey);
        }

        /// <summary>
        /// Subject, channel selections and the Ausgangskanal key all come from the view model; only
        /// the ticket key and the IMAP Eingangskanal key are supplied by the caller.
        /// </summary>
        internal TicketResponseData CreateTicketResponseData(CreateMessageViewModel createMessageViewModel,
            AdditionalRespondInfo additionalRespondInfos, TicketKey ticketKey, EmailEingangskanalKey matchingImapEingangskanalKey)
        {
            // OfType drops entries that are not ResponseChannelViewModel, and a null selection
            // becomes an empty list rather than null.
            List<ResponseChannel> additionalResponseChannels =
                createMessageViewModel.SelectedCopyChannels?.OfType<ResponseChannelViewModel>()
                    .Select(
                        responseChannelViewModel => responseChannelViewModel.GetResponseChannelModel())
                    .ToList() ?? new List<ResponseChannel>();

            List<ResponseChannel> blindCopyChannels = createMessageViewModel.SelectedBlindCopyChannels
                                                                   ?.OfType<ResponseChannelViewModel>().Select(
                                                                       responseChannelViewModel =>
                                                                           responseChannelViewModel
                                                                               .GetResponseChannelModel()).ToList()
                                                               ?? new List<ResponseChannel>();

            var subject = MessageSubject.GetValidMessageSubject(createMessageViewModel.Subject,
                additionalRespondInfos.EindeutigeId);

            // This is a direct cast: the selected channel must be a ResponseChannelViewModel,
            // otherwise InvalidCastException is thrown.
            var responseChannel = ((ResponseChannelViewModel)createMessageViewModel.SelectedResponseChannel).GetResponseChannelModel();

            var absenderResponseChannel = GetAbsenderResponseChannel(createMessageViewModel, additionalRespondInfos);

            return new TicketResponseData(
                ticketKey,
                createMessageViewModel.EmailAusgangskanalSelectionViewModel.SelectedAusgangskanal.Key,
                subject, 
                absenderResponseChannel,
                additionalResponseChannels,
                blindCopyChannels,
                new List<ResponseChannel> {responseChannel}, 
                matchingImapEingangskanalKey);
        }

        private static ResponseChannel GetAbsenderResponseChannel(CreateMessageViewModel createMessageViewModel,
            AdditionalRespondInfo additionalRespondInfos)
        {
            // Reuses a channel the user already selected when its address matches
            // AusgangskanalMailadresse; otherwise it builds a mail channel for that address with a
            // freshly constructed AntwortkanalKey and Availability.None.
            return GetOtherMatchingResponseChannel(createMessageViewModel,
                       additionalRespondInfos.AusgangskanalMailadresse) ??
                   new ResponseChannel(new AntwortkanalKey(), OutputChannelType.Mail,
                       additionalRespondInfos.AusgangskanalMailadresse, Availability.None);
        }

        /// <summary>
        /// Returns null when no selected channel carries the given address.
        /// </summary>
        private static ResponseChannel? GetOtherMatchingResponseChannel(CreateMessageViewModel createMessageViewModel,
            string adress)
        {
            var selectedResponseChannel = ((ResponseChannelViewModel)createMessageViewModel.SelectedResponseChannel).GetResponseChannelModel();
            IEnumerable<ResponseChannel?> selectedCopyChannels = createMessageViewModel.SelectedCopyChannels
                ?.OfType<ResponseChannelViewModel>().Select(x => x.GetResponseChannelModel()).ToList() ?? new List<ResponseChannel>();
            IEnumerable<ResponseChannel?> selectedBlindCopyViewModels = createMessageViewModel.SelectedBlindCopyChannels
                ?.OfType<ResponseChannelViewModel>().Select(x => x.GetResponseChannelModel()).ToList() ?? new List<ResponseChannel>();
            // The search order is copies, then blind copies, then the recipient, and the first
            // match wins. Matching ignores case, so an address that differs from the Ausgangskanal
            // address only in letter case still counts. If the address appears both as a copy and
            // as the recipient, the copy channel object is returned.
            return selectedCopyChannels
                .Concat(selectedBlindCopyViewModels)
                .Concat(selectedResponseChannel.YieldToArray())
                .FirstOrDefault(x => x.ResponseAddress.Equals(adress, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
