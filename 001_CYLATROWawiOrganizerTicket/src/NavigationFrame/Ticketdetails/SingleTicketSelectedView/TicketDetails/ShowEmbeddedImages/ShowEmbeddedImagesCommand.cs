/*
 * Passes a ticket item key to the controller to show that item's embedded images; it defines no
 * admin check of its own.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.ShowEmbeddedImages
{
	public class ShowEmbeddedImagesCommand : CommandBase<TicketItemKey>
	{
		private readonly IShowEmbeddedImagesController _controller;

		internal ShowEmbeddedImagesCommand(IShowEmbeddedImagesController controller)
		{
			_controller = controller;
		}

		public override void Execute(TicketItemKey parameter)
		{
			_controller.ShowEmbeddedImagesFor(parameter);
		}
	}
}
