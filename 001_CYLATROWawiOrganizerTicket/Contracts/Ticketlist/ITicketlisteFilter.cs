using CYLATRO.Wawi.ListView.Contracts.Datasource.AdvancedSearch;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist
{
    /// <summary>
    /// A ticket list filter as SQL: each query yields the keys (kTicket) its criterion lets through; the list shows the
    /// tickets all of them let through.
    /// </summary>
    public interface ITicketlisteFilter
    {
        IEnumerable<QueryComponents> QueryComponents { get; }
    }
}
