/*
 * Command that ignores its parameter and has the shared TicketListFilterController clear the
 * current filter string through ClearFilterString.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.FilterView
{
    public class ClearFilterStringCommand : CommandBase
    {
        private readonly TicketListFilterController _controller;

        internal ClearFilterStringCommand(TicketListFilterController controller)
        {
            _controller = controller;
        }

        public override void Execute(object? parameter)
        {
            _controller.ClearFilterString();
        }
    }
}
