/*
 * Wraps a call to the filter controller in a command, so the view can accept the quick filter
 * settings. The command parameter is ignored.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.FilterView
{
    public class AcceptQuickFilterSettingsCommand : CommandBase
    {
        private readonly TicketListFilterController _controller;

        internal AcceptQuickFilterSettingsCommand(TicketListFilterController controller) : base(null)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            _controller.AcceptQuickFilterSettings();
        }
    }
}
