/*
 * Command that ignores its parameter and asks the ticket information controller to show the agent
 * quick-selection view.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.TicketDetails.TicketInformationsView
{
    /// <inheritdoc />
    public class UpdateAssigneeCommand : CommandBase
    {
        private readonly TicketInformationsViewController _controller;

        /// <summary>
        /// The controller is captured once and used on every execution.
        /// </summary>
        internal UpdateAssigneeCommand(TicketInformationsViewController controller)
        {
            _controller = controller;
        }

        /// <inheritdoc />
        public override void Execute(object parameter)
        {
            _controller.ShowAgentQuickSelectionView();
        }
    }
}
