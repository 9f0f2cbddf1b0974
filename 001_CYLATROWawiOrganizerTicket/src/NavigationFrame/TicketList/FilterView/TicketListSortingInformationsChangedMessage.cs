/*
 * Empty marker published over the message hub when sort settings change.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.FilterView
{
    public class TicketListSortingInformationsChangedMessage
    {
    }
}
