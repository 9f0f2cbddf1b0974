/*
 * Read-only pairing of a BenutzerKey with a name, both set once by the constructor.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails;


internal class Benutzer
{
    public Benutzer(
        BenutzerKey key,
        string name)
    {
        Name = name;
        Key = key;
    }

    public string Name { get; }

    public BenutzerKey Key { get; }
}
