/*
 * Lets the ticket list open the customer-assignment dialog for several selected tickets, but only
 * for a usable selection.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands.SetCustomerInformations
{
	using System.Collections.Generic;
	using System.Linq;
	using CYLATRO.Data.Contracts.TransferObjects.Ticketsystem;
	using CYLATRO.Mvvm.Command;

	public class SetCustomerInformationsForMultipleTicketsCommand : CommandBase<IReadOnlyCollection<TicketlisteEntity>>
	{
		private readonly TicketListController _controller;

		internal SetCustomerInformationsForMultipleTicketsCommand(TicketListController controller)
			: base(default(bool?))
		{
			this._controller = controller;
		}

		/// <summary>
		/// Returns false for null, for an empty selection, or when any selected ticket is in the
		/// paper bin.
		/// </summary>
		public override bool CanExecute(IReadOnlyCollection<TicketlisteEntity> parameter)
		{
			return parameter != null
				   && parameter.Any()
				   && parameter.All(x => !x.IsInPaperbin);
		}

		public override void Execute(IReadOnlyCollection<TicketlisteEntity> parameter)
		{
			// Copies the selection into a new list before handing it to the controller.
			this._controller.SetCustomerThroughDialogFor(parameter.ToList());
		}
	}
}
