/*
 * Exposes ticket list entries and ticket label entities as queryables. Because the context is
 * disposable, callers dispose it once their queries finish.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.EntityFramework
{
    using System;
    using System.Data.Entity;
    using System.Linq;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;

    public interface ITicketsystemEntityContext : IDisposable
    {
        IQueryable<TicketlisteEntity> Tickets { get; }

        IQueryable<TicketGruppenEntity> TicketLabels { get; }
    }
}
