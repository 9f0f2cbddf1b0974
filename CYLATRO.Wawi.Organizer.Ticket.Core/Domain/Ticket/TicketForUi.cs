using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A ticket as the screens show it.</summary>
    public class TicketForUi
    {
        public TicketForUi(TicketKey key)
        {
            Key = key;
        }

        public TicketKey Key { get; }

        public override bool Equals(object obj) => obj is TicketForUi other && Equals(other.Key, Key);

        public override int GetHashCode() => Key?.GetHashCode() ?? 0;
    }
}
