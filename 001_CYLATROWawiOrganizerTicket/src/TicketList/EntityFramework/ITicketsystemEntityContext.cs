using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.EntityFramework
{
    /// <summary>
    /// Disposable. Whoever creates it disposes it once the queries are enumerated.
    /// </summary>
    public interface ITicketsystemEntityContext : IDisposable
    {
        /// <summary>
        /// Same as 
        ///     context.Tickets.AsNoTracking().Where(...)
        /// because <see cref="DbContext.ChangeTracker"/> has to be disabled to prevent futher disposal operations in context.
        /// </summary>
        IQueryable<TicketlisteEntity> Tickets { get; }

        /// <summary>
        /// Holds the ticket labels from the vTicketLabels view.
        /// </summary>
        IQueryable<TicketGruppenEntity> TicketLabels { get; }
    }
}
