/*
 * Bundles the three embedded-image commands so a view can bind them as a group. All three share
 * one controller, and the two trusted-list commands also check the current user for admin rights
 * through the account service.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.ShowEmbeddedImages
{
	public class ShowEmbeddedImagesCommands : WawiViewModelBase
	{
		internal ShowEmbeddedImagesCommands(
			IShowEmbeddedImagesController embeddedImagesController,
			IUserAccountService userAccountService)
		{
			ShowEmbeddedImagesCommand = new ShowEmbeddedImagesCommand(embeddedImagesController);
			AddSenderToTrustedListCommand = new AddSenderToTrustedListCommand(embeddedImagesController, userAccountService);
			AddDomainToTrustedListCommand = new AddDomainToTrustedListCommand(embeddedImagesController, userAccountService);
		}
		public AddDomainToTrustedListCommand AddDomainToTrustedListCommand { get; set; }
		public AddSenderToTrustedListCommand AddSenderToTrustedListCommand { get; set; }
		public ShowEmbeddedImagesCommand ShowEmbeddedImagesCommand { get; set; }
	}
}
