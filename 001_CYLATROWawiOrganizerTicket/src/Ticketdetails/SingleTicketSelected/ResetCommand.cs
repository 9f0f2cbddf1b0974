/*
 * Command that ignores its parameter and asks the single-ticket controller to drop the visible
 * draft and show the ticket items again.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected;

public class ResetCommand : CommandBase
{
    private readonly SingleTicketSelectedController _controller;

    internal ResetCommand(SingleTicketSelectedController controller)
    {
        _controller = controller;
    }

    public override void Execute(object parameter)
    {
        _controller.DropCurrentVisibleDraftAndShowTicketItems();
    }
}
