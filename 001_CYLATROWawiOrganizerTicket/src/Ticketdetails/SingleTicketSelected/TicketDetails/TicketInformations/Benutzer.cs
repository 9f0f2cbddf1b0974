/*
 * Holds the key of a user, for ticket information to reference as the ticket's assigned agent.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;

internal sealed class Benutzer
{
    public Benutzer(BenutzerKey key)
    {
        Key = key;
    }

    public BenutzerKey Key { get; }
}
