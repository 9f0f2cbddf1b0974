/*
 * Immutable pairing of a user key with a display name; both values are fixed at construction.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails
{
    internal class Benutzer
    {
        public Benutzer(BenutzerKey key, string name)
        {
            Name = name;
            Key = key;
        }

        public string Name { get; }
        public BenutzerKey Key { get; }
    }
}
