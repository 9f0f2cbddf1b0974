/*
 * Immutable pair of the column and direction a ticket list query is sorted by; TicketlisteModel
 * accepts only the Received, TicketNr and Status columns.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using static CYLATRO.Shared.Extensions.CodeGuard;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList
{
	public sealed class TicketlisteSorting
	{
		public TicketlisteSorting(SortingColumn requestedSortingColumn, SortingDirection requestedSortingDirection)
		{
			RequestedSortingColumn = requestedSortingColumn;
			RequestedSortingDirection = requestedSortingDirection;
		}

		public SortingColumn RequestedSortingColumn
		{
			get;
		}
		public SortingDirection RequestedSortingDirection
		{
			get;
		}
	}
}
