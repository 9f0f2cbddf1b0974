/*
 * Contract for ticket list queries. CreateContext supplies an entity context, and
 * FilterTicketlisteAsync uses such a context to return ticket rows for a filter, sorting, read
 * mode and user key, optionally with cancellation.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.EntityFramework;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList
{
    public interface ITicketlisteModel
    {
        Task<IList<TicketlisteEntity>> FilterTicketlisteAsync(ITicketsystemEntityContext context, ITicketlisteFilter ticketlisteFilter, TicketlisteSorting ticketlisteSorting, TicketGelesenmodus gelesenmodus, BenutzerKey benutzerKey, CancellationToken cancellationToken = default);

        ITicketsystemEntityContext CreateContext();
    }
}
