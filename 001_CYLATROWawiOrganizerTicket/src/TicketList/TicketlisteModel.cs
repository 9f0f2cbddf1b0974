/*
 * Loads the ticket list with Entity Framework Core. A filter first fills a search table with
 * matching ticket keys. The tickets are then cut down to those keys and to one row per ticket
 * according to the read mode, and finally sorted on one of three columns and materialized. Callers
 * get a context from CreateContext and pass it to FilterTicketlisteAsync, which casts it back to
 * the concrete context. SQL errors while filling the search table are traced and become an empty
 * list.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Mvcvm.Model;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.EntityFramework;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.Search;
using static CYLATRO.Shared.Extensions.CodeGuard;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList
{
	internal sealed class TicketlisteModel : WawiModelBase, ITicketlisteModel
	{
		public ITicketsystemEntityContext CreateContext()
		{
			return new TicketsystemEntityContext();
		}

		/// <summary>
		/// Sorting is part of the query, so the database orders the rows. Only Received, TicketNr
		/// and Status are handled; any other column throws NotSupportedException before the query
		/// runs.
		/// </summary>
		private async Task<IList<TicketlisteEntity>> GetSortedTicketsAsync(IQueryable<TicketlisteEntity> currentFilteredTicketsSet, TicketlisteSorting ticketlisteSorting, CancellationToken cancellationToken)
		{
			// Any direction other than Descending sorts ascending.
			var isSortingDescending = ticketlisteSorting.RequestedSortingDirection == SortingDirection.Descending;

			IOrderedQueryable<TicketlisteEntity> sortedTicketSet;
			switch (ticketlisteSorting.RequestedSortingColumn)
			{
				case SortingColumn.Received:
					sortedTicketSet = isSortingDescending ? currentFilteredTicketsSet.OrderByDescending(item => item.DatumNeuesteNachricht) : currentFilteredTicketsSet.OrderBy(item => item.DatumNeuesteNachricht);
					break;
				case SortingColumn.TicketNr:
					sortedTicketSet = isSortingDescending ? currentFilteredTicketsSet.OrderByDescending(item => item.TicketId) : currentFilteredTicketsSet.OrderBy(item => item.TicketId);
					break;
				case SortingColumn.Status:
					sortedTicketSet = isSortingDescending ? currentFilteredTicketsSet.OrderByDescending(item => item.TicketStatusName) : currentFilteredTicketsSet.OrderBy(item => item.TicketStatusName);
					break;
				default:
					throw new NotSupportedException();
			}

			return await sortedTicketSet.ToListAsync(cancellationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// With no query components it returns Success without touching the search table; otherwise
		/// TempDbSearch writes the matches into the table through the given context.
		/// </summary>
		private async Task<FilterTicketlisteResult> ExecuteTempDbSearchAsync(DbContext dbContext, ITicketlisteFilter ticketlisteFilter, CancellationToken cancellationToken)
		{
			try
			{
				if (!ticketlisteFilter.QueryComponents.Any())
				{
					return new FilterTicketlisteResult(FilterTicketlisteResultType.Success);
				}

				var tempTableSearchExecution = new TempDbSearch();
				await tempTableSearchExecution.FillSearchTableAsync(dbContext, ticketlisteFilter.QueryComponents, cancellationToken).ConfigureAwait(false);

				return new FilterTicketlisteResult(FilterTicketlisteResultType.Success);
			}
			catch (SqlException e)
			{
				Trace.WriteLine(e);

				return new FilterTicketlisteResult(FilterTicketlisteResultType.Error);
			}
		}

		/// <summary>
		/// Composes one query and runs it only inside GetSortedTicketsAsync. Filter and sorting
		/// must be non-null; the context is cast without a check, so any other
		/// ITicketsystemEntityContext implementation throws InvalidCastException.
		/// </summary>
		public async Task<IList<TicketlisteEntity>> FilterTicketlisteAsync(ITicketsystemEntityContext context, ITicketlisteFilter ticketlisteFilter, TicketlisteSorting ticketlisteSorting, TicketGelesenmodus gelesenmodus, BenutzerKey benutzerKey, CancellationToken cancellationToken = default)
		{
			ArgumentNotNull(ticketlisteFilter, nameof(ticketlisteFilter));
			ArgumentNotNull(ticketlisteSorting, nameof(ticketlisteSorting));

			// SearchTable is read through the concrete type.
			var currentContext = (TicketsystemEntityContext)context;
			// The search must run first, because the key filter below reads the table it fills.
			var filterResult = await ExecuteTempDbSearchAsync(currentContext, ticketlisteFilter, cancellationToken).ConfigureAwait(false);
			if (filterResult.ResultType != FilterTicketlisteResultType.Success)
			{
				return new List<TicketlisteEntity>();
			}

			var currentFilteredTicketsSet = context.Tickets
				.AsNoTracking();

			var searchIds = currentContext.SearchTable
				.AsNoTracking();

			// Only tickets whose key appears in the search table are kept, so an unfilled table
			// gives no tickets. (A semi-join: EF Core cannot include the groups of rows joined to
			// the keyless search table.)
			var filteredTicketsSet = currentFilteredTicketsSet
				.Where(ticket => searchIds.Any(ticketKey => ticketKey.kPk == ticket.TicketKey));

			switch (gelesenmodus)
			{
				case TicketGelesenmodus.Transparent:
					{
						// Transparent mode keeps one row per ticket key, ordered by
						// HasUnseenChanges so a row with false comes before one with true. (Written as
						// a filter on the first row's user, since EF Core cannot include the groups
						// after a GroupBy projection.)
						var allTickets = context.Tickets;
						// Example: if ticket 7 has a row for user 3 with HasUnseenChanges true and
						// one for user 5 with false, only user 5's row is kept. If both were
						// false, user 3's row would be kept, since ThenBy picks the lower user
						// key.
						filteredTicketsSet = filteredTicketsSet
						.Where(ticket => ticket.NachrichtGelesenNutzer == allTickets
							.Where(other => other.TicketKey == ticket.TicketKey)
							.OrderBy(other => other.HasUnseenChanges).ThenBy(other => other.NachrichtGelesenNutzer)
							.Select(other => other.NachrichtGelesenNutzer).FirstOrDefault());

						break;
					}
				case TicketGelesenmodus.UmkehrungPerBenutzer:
					{
						// Keeps only the rows whose NachrichtGelesenNutzer equals the current
						// user's kBenutzer.
						filteredTicketsSet = filteredTicketsSet
							.Where(ticket => ticket.NachrichtGelesenNutzer == benutzerKey.kBenutzer)
							.Select(ticket => ticket);

						break;
					}
				default:
					{
						// Thrown after the search table is filled, but before any tickets are
						// read.
						throw new ArgumentException("Unbekannter TicketGelesenModus", nameof(gelesenmodus));
					}
			}

			// Distinct drops duplicate rows left by the filters, and Include loads each ticket's
			// Gruppen together with the results.
			filteredTicketsSet = filteredTicketsSet
				.Distinct()
				.Include(ticket => ticket.Gruppen);

			return await GetSortedTicketsAsync(filteredTicketsSet, ticketlisteSorting, cancellationToken).ConfigureAwait(false);
		}
	}
}
