/*
 * Adds the sender address of a ticket item to the trusted list through the controller's
 * AddAdressToTrustedList. The command is enabled only for admin users.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.ShowEmbeddedImages
{
	public class AddSenderToTrustedListCommand : CommandBase<TicketItemKey>
	{
		private readonly IShowEmbeddedImagesController _controller;
		private readonly IUserAccountService _userAccountService;

		internal AddSenderToTrustedListCommand(IShowEmbeddedImagesController controller,
			IUserAccountService userAccountService)
		{
			_controller = controller;
			_userAccountService = userAccountService;
		}

		public override void Execute(TicketItemKey parameter)
		{
			_controller.AddAdressToTrustedList(parameter);
		}

		/// <summary>
		/// Ignores the parameter and reads CurrentUser on every call, so the result follows whoever
		/// is logged in at that moment.
		/// </summary>
		public override bool CanExecute(TicketItemKey parameter)
		{
			return _userAccountService.CurrentUser.UserIsAdmin;
		}
	}
}
