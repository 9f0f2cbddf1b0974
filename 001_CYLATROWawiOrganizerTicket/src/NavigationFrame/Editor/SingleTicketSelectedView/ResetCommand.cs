/*
 * Command that, when executed, hands control back to the owning controller's ResetView, which
 * clears both editors and shows the ticket details again.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView
{
    public class ResetCommand : CommandBase
    {
        private readonly SingleTicketSelectedViewController _controller;

        internal ResetCommand(SingleTicketSelectedViewController controller)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            _controller.ResetView();
        }
    }
}
