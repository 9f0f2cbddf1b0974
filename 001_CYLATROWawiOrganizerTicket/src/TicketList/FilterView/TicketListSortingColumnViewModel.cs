/*
 * Fixed pairing of a SortingColumn value with its display name, offered in the sort-column choices
 * and found again by EnumMember.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.FilterView;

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
