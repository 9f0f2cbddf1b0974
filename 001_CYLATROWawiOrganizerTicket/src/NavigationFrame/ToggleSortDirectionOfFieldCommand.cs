/*
 * Toggles the grouping sort direction of the ticket list filter through its controller.
 */
using System.Linq;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.FilterView;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame
{
    public class ToggleSortDirectionOfFieldCommand : CommandBase
    {
        private readonly TicketListFilterController _controller;

        internal ToggleSortDirectionOfFieldCommand(TicketListFilterController controller)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            // With no grouping entries the command does nothing, so the sort direction only flips
            // while at least one grouping is active.
            if (_controller.ViewModel.GroupingInfo.Any())
            {
                _controller.ToggleSortDirection();
            }
        }
    }
}
