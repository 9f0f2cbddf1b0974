/*
 * Bundles the values from a multi-ticket response dialog into one read-only object: the outgoing
 * channel key, recipient view models, subject, body, attachments and an optional follow-up status
 * change. The constructor stores each argument as given without checks, and every property is
 * get-only.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView.RespondToMultipleTickets
{
    public sealed class RespondToMultipleTicketsDialogResult
    {
        public RespondToMultipleTicketsDialogResult(AusgangskanalKey selectedAusgangskanalKey, 
            List<RespondToMultipleTicketsTicketRecipientViewModel> selectedTickets,
            string messageSubject,
            string messageContent,
            IReadOnlyCollection<Attachment> addedAttachments,
            bool updateStatusAfterwards,
            StatusModel statusToUpdateTo)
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
        /// The list is held by reference, so later changes by whoever passed it in show up here.
        /// </summary>
        public List<RespondToMultipleTicketsTicketRecipientViewModel> SelectedTickets { get; }
        public string MessageSubject { get; }
        public string MessageContent { get; }
        public IReadOnlyCollection<Attachment> AddedAttachments { get; }
        public bool UpdateStatusAfterwards { get; }
        /// <summary>
        /// The constructor accepts any pairing with UpdateStatusAfterwards, for example true
        /// together with a null status.
        /// </summary>
        public StatusModel StatusToUpdateTo { get; }
        
    }
}
