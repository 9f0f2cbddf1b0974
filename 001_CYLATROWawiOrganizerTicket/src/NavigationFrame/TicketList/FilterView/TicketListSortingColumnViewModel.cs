/*
 * Pairs a `SortingColumn` value with its display name for the sort picker; selections and restores
 * match on `EnumMember`.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.FilterView
{
    public sealed class TicketListSortingColumnViewModel
    {
        internal TicketListSortingColumnViewModel(SortingColumn enumMember)
        {
            EnumMember = enumMember;
            DisplayText = enumMember.GetDisplayName();
        }

        public string DisplayText { get; }

        public SortingColumn EnumMember { get; }
    }
}
