/*
 * Holds two pieces of the sort UI: an extension that maps each SortingColumn value to its
 * localized resource label, throwing ArgumentOutOfRangeException for any unlisted value, and a
 * command that, whatever its parameter, has the shared TicketListFilterController apply the
 * sorting settings through AcceptSortingInformations.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using System;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.FilterView;

internal static class SortingColumnDisplayExtensions
{
    internal static string GetDisplayName(this SortingColumn col)
    {
        switch (col)
        {
            case SortingColumn.Received:
                return Resources.TicketlisteFilter_Sortierung_Empfangsdatum;

            case SortingColumn.TicketNr:
                return Resources.TicketlisteFilter_Sortierung_Ticketnummer;

            case SortingColumn.Status:
                return Resources.TicketlisteFilter_Sortierung_Status;

            default:
                throw new ArgumentOutOfRangeException(nameof(col), col, null);
        }
    }
}

public sealed class SortingColumnSelectedCommand : CommandBase
{
    private readonly TicketListFilterController _controller;

    internal SortingColumnSelectedCommand(TicketListFilterController controller)
    {
        _controller = controller;
    }

    public override void Execute(object? parameter)
    {
        // SortingDirectionSelectedCommand makes this same controller call, so changing the column
        // or the direction takes one path.
        _controller.AcceptSortingInformations();
    }
}
