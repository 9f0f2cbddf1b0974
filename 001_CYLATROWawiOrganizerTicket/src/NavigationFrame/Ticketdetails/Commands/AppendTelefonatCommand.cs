/*
 * Command that opens the phone-call editor; both whether it may run and what it does are decided
 * by the single-ticket controller.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.Commands
{
    public class AppendTelefonatCommand : CommandBase
    {
        private readonly SingleTicketSelectedController _controller;

        public AppendTelefonatCommand(SingleTicketSelectedController controller)
        {
            _controller = controller;
        }

        /// <summary>
        /// Re-checked whenever the command system asks, so the controller's current state decides
        /// each time.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            return _controller.IsAppendTelefonatAllowed();
        }

        public override void Execute(object parameter)
        {
            _controller.ShowTelefonatEditor();
        }
    }
}
