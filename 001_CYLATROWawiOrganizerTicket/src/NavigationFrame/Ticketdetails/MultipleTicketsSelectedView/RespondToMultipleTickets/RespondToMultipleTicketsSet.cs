using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView.RespondToMultipleTickets
{
    /// <summary>
    /// Diese Klasse fasst loose Properties des RespondToMultipleTickets-Componenten in einer Set-Entität zusammen (VM <-> Handler)
    /// </summary>
    public sealed class RespondToMultipleTicketsSet
    {
        /// <summary>
        /// Stores every argument as given, with no checks, so a null or empty value reaches the
        /// handler unchanged; nullable annotations only mark the intended use.
        /// </summary>
        public RespondToMultipleTicketsSet(
            AusgangskanalKey selectedAusgangskanalKey,
            List<RespondToMultipleTicketsTicketRecipientViewModel> selectedTickets,
            string messageSubject,
            string? messageContent,
            IReadOnlyCollection<Attachment> addedAttachments,
            bool updateStatusAfterwards,
            StatusModel? statusToUpdateTo)
        {
            SelectedAusgangskanalKey = selectedAusgangskanalKey;
            // The list reference is kept, not copied, so adding or removing recipients in the
            // caller's list afterwards also changes this set even though the property is get-only.
            SelectedTickets = selectedTickets;
            MessageSubject = messageSubject;
            MessageContent = messageContent;
            AddedAttachments = addedAttachments;
            UpdateStatusAfterwards = updateStatusAfterwards;
            StatusToUpdateTo = statusToUpdateTo;
        }

        public AusgangskanalKey SelectedAusgangskanalKey { get; }

        public List<RespondToMultipleTicketsTicketRecipientViewModel> SelectedTickets { get; }

        public string MessageSubject { get; }

        /// <summary>
        /// Unlike the subject, the content may be null.
        /// </summary>
        public string? MessageContent { get; }

        public IReadOnlyCollection<Attachment> AddedAttachments { get; }

        /// <summary>
        /// The constructor does not tie this flag to StatusToUpdateTo, so a true flag with a null
        /// status, or the reverse, is stored as given.
        /// </summary>
        public bool UpdateStatusAfterwards { get; }
        public StatusModel? StatusToUpdateTo { get; }
    }
}
