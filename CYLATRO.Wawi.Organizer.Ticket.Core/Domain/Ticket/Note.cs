/*
 * Holds one stored note of a ticket: its writer, its creation time, its HTML text and its file
 * attachments, all fixed at construction. CreateNoteAndAddToTicket returns one after writing it to
 * the database.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A note a user added to a ticket (Ticketsystem.tNotiz).</summary>
    public sealed class Note
    {
        public Note(NotizKey key, TicketKey ticketKey, User ersteller, string htmlContent, DateTime creationDate, IReadOnlyList<NoteAttachment> attachments)
        {
            Key = key;
            TicketKey = ticketKey;
            Ersteller = ersteller;
            HtmlContent = htmlContent;
            CreationDate = creationDate;
            Attachments = attachments;
        }

        public NotizKey Key { get; }

        public TicketKey TicketKey { get; }

        public User Ersteller { get; }

        public string HtmlContent { get; }

        public DateTime CreationDate { get; }

        public IReadOnlyList<NoteAttachment> Attachments { get; }

        /// <summary>
        /// Counts the list directly, so the constructor must never receive a null attachment list.
        /// </summary>
        public bool HasAttachments() => Attachments.Count > 0;
    }
}
