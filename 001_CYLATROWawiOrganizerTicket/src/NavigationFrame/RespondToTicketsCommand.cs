/*
 * Tells the ticket list controller to respond to the tickets currently selected there; the command
 * parameter is ignored.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame
{
    public class RespondToTicketsCommand : CommandBase
    {
        private readonly TicketListController _controller;

        internal RespondToTicketsCommand(TicketListController controller)
        {
            _controller = controller;
        }

        /// <summary>
        /// The argument is unused, because the selection comes from the controller.
        /// </summary>
        public override void Execute(object o)
        {
            _controller.RespondToSelectedTickets();
        }
    }
}
