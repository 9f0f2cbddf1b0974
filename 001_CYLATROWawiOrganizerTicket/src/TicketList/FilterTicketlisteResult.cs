/*
 * Immutable result of filtering the ticket list, holding only its result type, set at
 * construction.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.TicketList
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
