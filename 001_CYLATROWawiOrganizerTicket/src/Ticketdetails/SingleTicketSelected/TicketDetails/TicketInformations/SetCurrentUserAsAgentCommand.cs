/*
 * A bindable command that ignores its parameter and asks its controller to make the current user
 * the agent of the selected ticket. It is built internally around that controller and exposed to
 * the view through TicketInformationsCommands.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;

public class SetCurrentUserAsAgentCommand : CommandBase
{
    private readonly TicketInformationsViewController _controller;

    internal SetCurrentUserAsAgentCommand(TicketInformationsViewController controller)
    {
        _controller = controller;
    }

    /// <inheritdoc />
    public override void Execute(object parameter)
    {
        // Any parameter passed from the binding is discarded; the controller decides which ticket
        // is currently selected.
        this._controller.SetCurrentUserAsAgentForCurrentSelectedTicket();
    }
}
