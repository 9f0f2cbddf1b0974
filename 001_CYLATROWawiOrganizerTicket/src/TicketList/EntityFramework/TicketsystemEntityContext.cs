/*
 * Entity Framework Core context for ticket rows, ticket labels and the search table. Its interface
 * view gives callers only no-tracking queries, while OnModelCreating hands all mapping to
 * TicketsystemModelBuilder.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using CYLATRO.Framework.Database.EntityContext;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.EntityFramework;

internal class TicketsystemEntityContext : DbContextBase, ITicketsystemEntityContext
{
    public virtual DbSet<TicketlisteEntity> Tickets { get; set; } = default!;

    public virtual DbSet<TicketGruppenEntity> TicketLabels { get; set; } = default!;

    /// <summary>
    /// The session's search table #tSearch, filled by <see cref="Search.TempDbSearch"/> on this context's connection.
    /// </summary>
    public virtual DbSet<CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung.tSearch> SearchTable { get; set; } = default!;

    /// <summary>
    /// Explicit interface implementation: callers holding ITicketsystemEntityContext get
    /// AsNoTracking queries, so the entities they load are not change-tracked and edits to them are
    /// not saved by this context.
    /// </summary>
    IQueryable<TicketlisteEntity> ITicketsystemEntityContext.Tickets => this.Tickets.AsNoTracking();

    IQueryable<TicketGruppenEntity> ITicketsystemEntityContext.TicketLabels => this.TicketLabels.AsNoTracking();

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Base configuration runs first, then the three mappings are added to the same builder.
        base.OnModelCreating(modelBuilder);
        TicketsystemModelBuilder.CreateTicketlisteEntity(modelBuilder);
        TicketsystemModelBuilder.CreateTicketLabelsEntity(modelBuilder);
        TicketsystemModelBuilder.CreateSearchTableEntity(modelBuilder);
    }
}
