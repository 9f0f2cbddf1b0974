/*
 * Command that ignores its parameter and asks the owning TicketListActionsController to open the
 * create-ticket dialog via OpenCreateTicketDialog.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListActions.Commands;

public sealed class AddTicketCommand : CommandBase
{
    private readonly TicketListActionsController _controller;

    internal AddTicketCommand(TicketListActionsController controller)
    {
        _controller = controller;
    }

    public override void Execute(object? parameter)
    {
        _controller.OpenCreateTicketDialog();
    }
}
