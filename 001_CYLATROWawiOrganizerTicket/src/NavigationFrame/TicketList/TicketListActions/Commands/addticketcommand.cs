/*
 * Command that asks the ticket list actions controller to open the create-ticket dialog. The
 * parameter is ignored.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListActions.Commands
{
    public sealed class AddTicketCommand : CommandBase
    {
        private readonly TicketListActionsController _controller;

        internal AddTicketCommand(TicketListActionsController controller)
          : base(null)
        { 
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            _controller.OpenCreateTicketDialog();
        }
    }
}
