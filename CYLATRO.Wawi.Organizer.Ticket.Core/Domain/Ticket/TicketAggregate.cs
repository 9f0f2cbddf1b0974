using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A ticket as loaded from Ticketsystem.tTicket, with its messages.</summary>
    public class TicketAggregate
    {
        public TicketAggregate(TicketKey key, string uniqueId, string subject)
        {
            Key = key;
            UniqueId = uniqueId;
            Subject = subject;
        }

        public TicketKey Key { get; }

        /// <summary>The ticket number shown to customers and put into subjects.</summary>
        public string UniqueId { get; }

        public string Subject { get; set; }

        public StatusModel Status { get; set; }

        public BenutzerKey Bearbeiter { get; set; }

        /// <summary>The assignee with name; null when nobody is assigned.</summary>
        public User AgentModel { get; set; }

        public CustomerModel Kunde { get; set; }

        public LieferantModel Lieferant { get; set; }

        public TicketPriority Priority { get; set; }

        public DateTime CreationDate { get; set; }

        public DateTime LastChangeDate { get; set; }

        public bool IsInPaperbin { get; set; }

        public IReadOnlyList<Message> Messages { get; set; } = Array.Empty<Message>();

        /// <summary>Adds a message to be saved with <see cref="ITicketService.EditTickets"/>.</summary>
        public void AddMessage(Message message) => Messages = Messages.Append(message).ToList();

        public void SetStatus(StatusModel status) => Status = status;

        public bool HasCustomer() => Kunde is not null;

        public bool HasLieferant() => Lieferant is not null;

        public KundeKey GetCustomerKey() => Kunde?.KundeKey;

        /// <summary>The message that opened the ticket.</summary>
        public Message GetInitialMessage() => Messages.OrderBy(m => m.CreationDate).ThenBy(m => m.Key?.Identifier).FirstOrDefault();

        /// <summary>The newest message from the contact; the initial message when none came in.</summary>
        public Message GetLatestIncomingMessage() =>
            Messages.Where(m => m.Direction == MessageDirection.Incoming).MaxBy(m => m.CreationDate) ?? GetInitialMessage();

        /// <summary>The text of the newest message, as the list shows it.</summary>
        public string GetPlainTextContent() => Messages.MaxBy(m => m.CreationDate)?.PlainTextContent ?? string.Empty;

        public override bool Equals(object obj) => obj is TicketAggregate other && Equals(other.Key, Key);

        public override int GetHashCode() => Key?.GetHashCode() ?? 0;
    }
}
