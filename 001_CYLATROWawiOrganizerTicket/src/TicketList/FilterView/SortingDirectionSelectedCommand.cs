/*
 * Maps SortingDirection values to localized labels for display and provides the command run when a
 * sort direction is picked. The extension handles only Ascending and Descending and throws
 * ArgumentOutOfRangeException for anything else.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using System;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.FilterView;

internal static class SortingDirectionDisplayExtensions
{
    internal static string GetDisplayName(this SortingDirection dir)
    {
        switch (dir)
        {
            case SortingDirection.Ascending:
                return Resources.TicketlisteFilter_Sortierung_Aufsteigend;

            case SortingDirection.Descending:
                return Resources.TicketlisteFilter_Sortierung_Absteigend;

            default:
                throw new ArgumentOutOfRangeException(nameof(dir), dir, null);
        }
    }
}

public class SortingDirectionSelectedCommand : CommandBase
{
    private readonly TicketListFilterController _controller;

    internal SortingDirectionSelectedCommand(TicketListFilterController controller)
    {
        _controller = controller;
    }

    /// <summary>
    /// The parameter is ignored; the call matches the column command, so both kinds of sort
    /// selection end in AcceptSortingInformations.
    /// </summary>
    public override void Execute(object? parameter)
    {
        _controller.AcceptSortingInformations();
    }
}
