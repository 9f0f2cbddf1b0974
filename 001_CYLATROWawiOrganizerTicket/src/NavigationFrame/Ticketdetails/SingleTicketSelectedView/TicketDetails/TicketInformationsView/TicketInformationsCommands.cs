/*
 * Exposes "set current user as agent for the selected ticket" as a bindable command. The command
 * holds the controller and forwards Execute to it, ignoring the parameter.
 * TicketInformationsCommands is the view model that carries the command instance for binding.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.TicketInformationsView
{
    public class SetCurrentUserAsAgentCommand : CommandBase
    {
        private readonly TicketInformationsViewController _controller;

        /// <summary>
        /// The constructor is internal, so instances come from inside this assembly with the
        /// controller already supplied.
        /// </summary>
        internal SetCurrentUserAsAgentCommand(TicketInformationsViewController controller) : base(default(bool?))
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            _controller.SetCurrentUserAsAgentForCurrentSelectedTicket();
        }
    }

    public sealed class TicketInformationsCommands : WawiViewModelBase
    {
        public TicketInformationsCommands(SetCurrentUserAsAgentCommand setCurrentUserAsAgentCommand)
        {
            SetCurrentUserAsAgentCommand = setCurrentUserAsAgentCommand;
        }

        public SetCurrentUserAsAgentCommand SetCurrentUserAsAgentCommand { get; }
    }
}
