/*
 * Whatever its parameter, this command asks the filter controller to accept the current sorting
 * information, the same call the sorting column command makes.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.FilterView
{
    public class SortingDirectionSelectedCommand : CommandBase
    {
        private readonly TicketListFilterController _controller;

        internal SortingDirectionSelectedCommand(TicketListFilterController controller) : base(null)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            _controller.AcceptSortingInformations();
        }
    }
}
