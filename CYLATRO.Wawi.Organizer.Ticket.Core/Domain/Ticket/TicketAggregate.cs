using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A ticket as loaded from Ticketsystem.tTicket.</summary>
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

        public StatusKey Status { get; set; }

        public BenutzerKey Bearbeiter { get; set; }

        public KundeKey Kunde { get; set; }

        public LieferantKey Lieferant { get; set; }

        public DateTime CreationDate { get; set; }

        public DateTime LastChangeDate { get; set; }

        public bool IsInPaperbin { get; set; }

        public bool HasCustomer() => Kunde is not null && !Kunde.IsNew();

        public KundeKey GetCustomerKey() => Kunde;

        public override bool Equals(object obj) => obj is TicketAggregate other && Equals(other.Key, Key);

        public override int GetHashCode() => Key?.GetHashCode() ?? 0;
    }
}
