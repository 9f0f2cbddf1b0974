/*
 * Classifies how many tickets are selected: none, exactly one, or several.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails
{
    public enum TicketSelectionCount
    {
        None,

        Single,

        Multiple
    }
}
