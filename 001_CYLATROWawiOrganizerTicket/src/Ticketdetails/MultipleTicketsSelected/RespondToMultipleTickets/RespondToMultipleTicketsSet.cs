/*
 * Immutable bundle of everything needed to send one response to several tickets: the output
 * channel key, the recipient rows, subject, content, attachments and the optional follow-up
 * status. The constructor copies each argument into a get-only property with no checks, so null
 * values are kept as given.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets
{
    public sealed class RespondToMultipleTicketsSet
    {
        public RespondToMultipleTicketsSet(AusgangskanalKey selectedAusgangskanalKey,
             List<RespondToMultipleTicketsTicketRecipientViewModel> selectedTickets,
             string messageSubject,
             string messageContent,
             IReadOnlyCollection<Attachment> addedAttachments,
             bool updateStatusAfterwards,
             IStatusAggregate statusToUpdateTo)
        {
            SelectedAusgangskanalKey = selectedAusgangskanalKey;
            SelectedTickets = selectedTickets;
            MessageSubject = messageSubject;
            MessageContent = messageContent;
            AddedAttachments = addedAttachments;
            UpdateStatusAfterwards = updateStatusAfterwards;
            StatusToUpdateTo = statusToUpdateTo;
        }

        public AusgangskanalKey SelectedAusgangskanalKey { get; }
        /// <summary>
        /// Holds the same List instance the caller passed in, so later changes to that list show
        /// through here, and IList still allows callers to modify it.
        /// </summary>
        public IList<RespondToMultipleTicketsTicketRecipientViewModel> SelectedTickets { get; }
        public string MessageSubject { get; }
        public string MessageContent { get; }
        public IReadOnlyCollection<Attachment> AddedAttachments { get; }
        /// <summary>
        /// The flag and StatusToUpdateTo are stored independently; the constructor does not require
        /// a status when the flag is true.
        /// </summary>
        public bool UpdateStatusAfterwards { get; }
        public IStatusAggregate StatusToUpdateTo { get; }
    }
}
