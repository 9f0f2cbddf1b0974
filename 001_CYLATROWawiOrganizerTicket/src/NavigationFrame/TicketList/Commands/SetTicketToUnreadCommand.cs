/*
 * Marks the given tickets as unread through the system controller. The command is asynchronous,
 * and the caller decides whether overlapping runs are allowed through the constructor flag. That
 * flag goes straight to AsyncCommandBase.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;

public sealed class SetTicketToUnreadCommand : AsyncCommandBase<IReadOnlyCollection<TicketlisteEntity>>
{
    private readonly TicketsystemController _controller;

    public SetTicketToUnreadCommand(
        TicketsystemController controller,
        bool allowMultipleExecution)
            : base(allowMultipleExecution)
    {
        _controller = controller;
    }

    protected override bool CanExecute(IReadOnlyCollection<TicketlisteEntity> parameter)
    {
        // The rule matches the read command: non-null, non-empty, and no ticket in the paper bin.
        return parameter is not null && parameter.Any()
                && parameter.All(x => !x.IsInPaperbin);
    }

    public override async Task ExecuteAsync(
        IReadOnlyCollection<TicketlisteEntity> parameter,
        CancellationToken cancellationToken = default)
    {
        // ToList passes a snapshot of the selection, so later changes to the source collection do
        // not reach the controller's list.
        await _controller.SetTicketsToUnreadAsync(parameter.ToList())
            .ConfigureAwait(false);
    }
}
