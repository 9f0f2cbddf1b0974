/*
 * Outcome of filtering the ticket list: error, success, SQL timeout or cancellation.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.TicketList
{
    public enum FilterTicketlisteResultType
    {
        Error,
        Success,
        SqlTimeout,
        Cancelled
    }
}
