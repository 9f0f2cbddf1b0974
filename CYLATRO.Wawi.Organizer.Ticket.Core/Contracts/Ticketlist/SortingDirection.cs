/*
 * Direction of the ticket list's sort, paired with SortingColumn.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist
{
    public enum SortingDirection
    {
        Ascending = 0,
        Descending = 1
    }
}
