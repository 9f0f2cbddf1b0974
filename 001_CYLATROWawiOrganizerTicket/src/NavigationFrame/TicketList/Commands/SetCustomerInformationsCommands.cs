/*
 * Groups the customer-information commands for the ticket list. At present it holds the
 * multiple-ticket command, built with the given controller.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands
{
	using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
	using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands.SetCustomerInformations;

	public class SetCustomerInformationsCommands : WawiViewModelBase
	{
		internal SetCustomerInformationsCommands(TicketListController controller)
		{
			this.ForMultipleTickets = new SetCustomerInformationsForMultipleTicketsCommand(controller);
		}

		public SetCustomerInformationsForMultipleTicketsCommand ForMultipleTickets { get; }
	}
}
