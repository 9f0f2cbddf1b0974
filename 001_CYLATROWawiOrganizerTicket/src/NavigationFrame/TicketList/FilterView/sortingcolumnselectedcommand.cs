/*
 * Whatever its parameter, this command asks the filter controller to accept the current sorting
 * information. The sorting direction command calls the same controller method.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.FilterView
{
    public sealed class SortingColumnSelectedCommand : CommandBase
    {
        private readonly TicketListFilterController _controller;

        internal SortingColumnSelectedCommand(TicketListFilterController controller) : base(null)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            _controller.AcceptSortingInformations();
        }
    }
}
