/*
 * Empty marker published over the message hub when the search text changes.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.FilterView
{
    internal sealed class TicketListFilterStringChangedMessage
    {
    }
}
