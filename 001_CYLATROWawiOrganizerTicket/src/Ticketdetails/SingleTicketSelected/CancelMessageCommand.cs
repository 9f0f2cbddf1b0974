/*
 * Command that ignores its parameter and calls Cancel on the single-ticket controller; it adds no
 * CanExecute logic of its own.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected;

public class CancelMessageCommand : CommandBase
{
    private readonly SingleTicketSelectedController _controller;

    internal CancelMessageCommand(SingleTicketSelectedController controller)
    {
        _controller = controller;
    }

    public override void Execute(object parameter)
    {
        _controller.Cancel();
    }
}
