/*
 * Forwards a bound command's execution to the ticket controller's Cancel method and ignores the
 * command parameter; the controller is fixed at construction.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected;

public class CancelMessageCommand : CommandBase
{
    private readonly SingleTicketSelectedController _controller;

    internal CancelMessageCommand(SingleTicketSelectedController controller) : base(null)
    {
        _controller = controller;
    }

    public override void Execute(object parameter) => _controller.Cancel();
}
