/*
 * Applies a chosen status to the ticket list's current selection through the list controller.
 * Unlike the collection-based commands, its enabled state ignores the parameter and asks the
 * controller whether every selected item is outside the paper bin.
 */
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;

public sealed class SetStatusCommand : AsyncCommandBase<StatusViewModel>
{
    private readonly TicketListController _controller;

    internal SetStatusCommand(
        TicketListController controller)
            : base(false)
    {
        _controller = controller;
    }

    protected override bool CanExecute(StatusViewModel parameter)
    {
        return _controller.AreAllSelectedItemsNotInPaperbin();
    }

    public override async Task ExecuteAsync(
        StatusViewModel parameter,
        CancellationToken cancellationToken = default)
    {
        await _controller.UpdateStatusOnSelectedItemsAsync(parameter)
            .ConfigureAwait(false);
    }
}
