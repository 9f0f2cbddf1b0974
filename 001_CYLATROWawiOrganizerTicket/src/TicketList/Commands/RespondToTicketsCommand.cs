/*
 * Ignores its parameter and calls the controller's RespondToSelectedTickets. The tickets acted on
 * come from the controller, not from the command parameter.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands;

public class RespondToTicketsCommand : CommandBase
{
    private readonly TicketListController _controller;

    /// <summary>
    /// Creates new Command instance.
    /// </summary>
    internal RespondToTicketsCommand(TicketListController controller)
    {
        _controller = controller;
    }

    /// <inheritdoc />
    public override void Execute(object o)
    {
        _controller.RespondToSelectedTickets();
    }
}
