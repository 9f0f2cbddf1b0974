/*
 * Pairs the shared embedded-image commands with the key of the message that they act on; the
 * message key cannot be changed after construction.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.ShowEmbeddedImages
{
	public sealed class ShowEmbeddedImagesViewModel : WawiViewModelBase
	{
		public ShowEmbeddedImagesViewModel(ShowEmbeddedImagesCommands showEmbeddedImagesCommands,
			TicketItemKey messageKey)
		{
			Commands = showEmbeddedImagesCommands;
			MessageKey = messageKey;
		}
		public ShowEmbeddedImagesCommands Commands { get; set; }
		public TicketItemKey MessageKey { get; }
	}
}
