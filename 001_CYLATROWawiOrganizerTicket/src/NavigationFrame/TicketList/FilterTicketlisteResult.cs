/*
 * Immutable holder for a single FilterTicketlisteResultType value, fixed at construction.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList
{
    public class FilterTicketlisteResult
    {
        public FilterTicketlisteResult(FilterTicketlisteResultType resultType)
        {
            ResultType = resultType;
        }

        public FilterTicketlisteResultType ResultType { get; }
    }
}
