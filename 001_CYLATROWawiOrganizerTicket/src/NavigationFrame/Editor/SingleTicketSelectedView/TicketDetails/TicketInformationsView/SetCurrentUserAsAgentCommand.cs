/*
 * Command that hands execution to its TicketInformationsViewController, which sets the current
 * user as agent of the selected tickets; the command parameter is ignored.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.TicketDetails.TicketInformationsView
{
    public class SetCurrentUserAsAgentCommand : CommandBase
    {
        private readonly TicketInformationsViewController _controller;

        internal SetCurrentUserAsAgentCommand(TicketInformationsViewController controller)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            _controller.SetCurrentUserAsAgentForSelectedTickets();
        }
    }
}
