/*
 * Fixed pairing of a SortingDirection value with its display name, offered in the sort-direction
 * choices and found again by EnumMember.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.FilterView;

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
