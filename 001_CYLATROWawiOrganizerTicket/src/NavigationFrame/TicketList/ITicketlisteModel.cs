/*
 * Declares filtering of the ticket list against a context that the caller supplies, plus a factory
 * for such contexts. The context obtained from CreateContext is passed into FilterTicketlisteAsync
 * along with the filter, sorting, read mode and user key. The cancellation token defaults to none.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
    using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.EntityFramework;

    public interface ITicketlisteModel
    {
        Task<IList<TicketlisteEntity>> FilterTicketlisteAsync(
            ITicketsystemEntityContext context,
            ITicketlisteFilter ticketlisteFilter,
            TicketlisteSorting ticketlisteSorting,
            TicketGelesenmodus gelesenmodus,
            BenutzerKey benutzerKey,
            CancellationToken cancellationToken = default);

        ITicketsystemEntityContext CreateContext();
    }
}
