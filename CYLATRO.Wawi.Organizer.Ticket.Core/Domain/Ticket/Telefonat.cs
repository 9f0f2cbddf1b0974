/*
 * Holds one logged phone call of a ticket: the user who logged it, the direction, the number, the
 * HTML notes, the time and the file attachments, all fixed at construction.
 * CreateTelefonatAndAddToTicket returns one after storing it, and TicketForUiFactory turns it into
 * a details entry.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A phone call a user logged on a ticket (Ticketsystem.tTelefonat).</summary>
    public sealed class Telefonat
    {
        public Telefonat(TelefonatKey key, TicketKey ticketKey, User user, MessageDirection direction, string telefonnummer, string htmlContent,
            DateTime creationDate, IReadOnlyList<TelefonatAttachment> attachments)
        {
            Key = key;
            TicketKey = ticketKey;
            User = user;
            Direction = direction;
            Telefonnummer = telefonnummer;
            HtmlContent = htmlContent;
            CreationDate = creationDate;
            Attachments = attachments;
        }

        public TelefonatKey Key { get; }

        public TicketKey TicketKey { get; }

        public User User { get; }

        public MessageDirection Direction { get; }

        public string Telefonnummer { get; }

        public string HtmlContent { get; }

        public DateTime CreationDate { get; }

        public IReadOnlyList<TelefonatAttachment> Attachments { get; }

        /// <summary>
        /// The factory passes this as the entry's attachment flag. It reads Count directly, so the
        /// attachment list must not be null.
        /// </summary>
        public bool HasAttachments() => Attachments.Count > 0;
    }
}
