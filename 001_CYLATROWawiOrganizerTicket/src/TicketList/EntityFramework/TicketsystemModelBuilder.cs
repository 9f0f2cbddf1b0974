/*
 * Entity Framework Core mapping for the ticket list: static helpers that a caller invokes with its
 * ModelBuilder to map list rows and ticket labels onto read views in the Ticketsystem schema, and
 * search keys onto a temp table. Labels link to list rows through TicketKey, so each list row
 * exposes its groups as a navigation collection.
 */
#nullable disable
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using Microsoft.EntityFrameworkCore;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.EntityFramework;

internal class TicketsystemModelBuilder
{
	public static void CreateTicketlisteEntity(ModelBuilder modelBuilder)
	{
		// Because the entity is mapped to a view, EF Core reads from it but migrations create no
		// table for it.
		modelBuilder.Entity<TicketlisteEntity>().ToView("vTicketliste", "Ticketsystem");
		modelBuilder.Entity<TicketlisteEntity>().HasKey(x => new { x.TicketKey });
		modelBuilder.Entity<TicketlisteEntity>().Property(x => x.TicketKey).HasColumnName("TicketKey")
			.IsRequired();
		modelBuilder.Entity<TicketlisteEntity>().Property(x => x.Title).HasMaxLength(100);
		modelBuilder.Entity<TicketlisteEntity>().Property(x => x.TicketStatusName).HasMaxLength(255);
		modelBuilder.Entity<TicketlisteEntity>().Property(x => x.TicketId).HasMaxLength(255);
		modelBuilder.Entity<TicketlisteEntity>().Property(x => x.AssigneeFullName).HasMaxLength(255);
		modelBuilder.Entity<TicketlisteEntity>().Property(x => x.CustomerName).HasMaxLength(642);
		modelBuilder.Entity<TicketlisteEntity>().Property(x => x.LieferantName).HasMaxLength(511);
		modelBuilder.Entity<TicketlisteEntity>().Property(x => x.Kundennummer).HasMaxLength(30);
		modelBuilder.Entity<TicketlisteEntity>().Property(x => x.Lieferantennummer).HasMaxLength(64);
		// The priority enum is stored in a one-byte tinyint column.
		modelBuilder.Entity<TicketlisteEntity>().Property(x => x.TicketPriority).HasColumnType("tinyint");
	}
	
	public static void CreateTicketLabelsEntity(ModelBuilder modelBuilder)
	{
		modelBuilder.Entity<TicketGruppenEntity>()
			.ToView("vTicketLabels", "Ticketsystem")
			.HasKey(t => new { t.TicketLabelKey });
		// Each label row has one Ticket and each ticket has many Gruppen, joined on the label's
		// TicketKey.
		modelBuilder.Entity<TicketGruppenEntity>()
			.HasOne(x => x.Ticket)
			.WithMany(t => t.Gruppen)
			.HasForeignKey(v => v.TicketKey);
	}

	/// <summary>
	/// Maps the session temp table #tSearch (one key column kPk) that the search fills before the list query joins it.
	/// </summary>
	public static void CreateSearchTableEntity(ModelBuilder modelBuilder)
	{
		// The entity is keyless, so EF Core can query its rows but cannot track or update them.
		modelBuilder.Entity<CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung.tSearch>().HasNoKey().ToTable("#tSearch");
	}
}
