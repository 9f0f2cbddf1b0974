/*
 * Passes a bound command's execution to the controller's DropCurrentVisibleDraftAndShowTicketItems
 * and ignores the command parameter; the controller is fixed at construction.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected;

public class ResetCommand : CommandBase
{
    private readonly SingleTicketSelectedController _controller;

    internal ResetCommand(SingleTicketSelectedController controller) : base(null)
    {
        _controller = controller;
    }

    public override void Execute(object parameter) => _controller.DropCurrentVisibleDraftAndShowTicketItems();
}
