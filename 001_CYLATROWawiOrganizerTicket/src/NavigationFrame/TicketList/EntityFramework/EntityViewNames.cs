/*
 * Holds two constant names for ticket list and ticket label data, both qualified with the
 * Ticketsystem schema.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.EntityFramework
{
    internal static class EntityViewNames
    {
        public const string TicketsystemvTicketliste = "Ticketsystem.vTicketliste";
        public const string TicketsystemvTicketLabels = "Ticketsystem.vTicketLabels";
    }
}
