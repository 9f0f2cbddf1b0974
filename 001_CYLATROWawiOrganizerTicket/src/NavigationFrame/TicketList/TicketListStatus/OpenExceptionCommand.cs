/*
 * Passes every exception of a status item to the application's exception handler, then tells the
 * controller that the command has run.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Extensions;
using CYLATRO.WPF.Application;
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListStatus
{
    public class OpenExceptionCommand : CommandBase<TicketListStatusItemViewModel>
    {
        private readonly TicketListStatusViewController _controller;

        public OpenExceptionCommand(TicketListStatusViewController controller)
        {
            _controller = controller;
        }

        public override void Execute(TicketListStatusItemViewModel parameter)
        {
            // The null-conditional check skips handling when Exceptions is null or empty, but the
            // controller below is notified in either case.
            if(parameter.Exceptions?.Any() == true)
            {
                parameter.Exceptions.ForEach(ExceptionHandler.HandleException);
            }
            _controller.HandleOpenExceptionExecuted(parameter);
        }
    }
}
