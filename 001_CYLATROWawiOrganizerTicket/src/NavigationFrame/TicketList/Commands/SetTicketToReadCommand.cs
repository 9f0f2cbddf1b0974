/*
 * Marks the given tickets as read through the system controller. Execute starts the controller's
 * asynchronous call on a copied list and returns without waiting for it to finish.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;

public sealed class SetTicketToReadCommand : CommandBase<IReadOnlyCollection<TicketlisteEntity>>
{
    private readonly TicketsystemController _controller;

    internal SetTicketToReadCommand(
        TicketsystemController controller)
    {
        _controller = controller;
    }

    public override void Execute(
        IReadOnlyCollection<TicketlisteEntity> parameter)
    {
        _controller.SetTicketsToReadAsync(parameter.ToList())
            .ConfigureAwait(false);
    }

    public override bool CanExecute(IReadOnlyCollection<TicketlisteEntity> parameter)
    {
        // Enabled only for a non-empty selection with no ticket in the paper bin.
        return parameter is not null && parameter.Any()
            && parameter.All(x => !x.IsInPaperbin);
    }
}
