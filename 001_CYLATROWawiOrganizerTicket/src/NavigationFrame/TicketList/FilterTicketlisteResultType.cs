/*
 * Lists four outcomes a ticket list filter run can report, including an SQL timeout and
 * cancellation.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList
{
    public enum FilterTicketlisteResultType
    {
        Error,
        Success,
        SqlTimeout,
        Cancelled,
    }
}
