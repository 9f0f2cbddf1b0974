/*
 * Pairs a `SortingDirection` value with its display name for the direction picker; saved settings
 * and default selection match on `EnumMember`.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.FilterView
{
    public sealed class TicketListSortingDirectionViewModel
    {
        internal TicketListSortingDirectionViewModel(SortingDirection enumMember)
        {
            EnumMember = enumMember;
            DisplayText = enumMember.GetDisplayName();
        }

        public string DisplayText { get; }

        public SortingDirection EnumMember { get; }
    }
}
