/*
 * Controls the ticket conversation area, which shows one of three panels depending on how many
 * tickets are selected. It creates and owns a single-ticket controller and a multiple-ticket
 * controller, and composes their view models into its own. Selection changes go to both children,
 * while the refresh and update requests go to the single-ticket controller only. On each new
 * selection it ends the current user's reading and starts reading of the newly selected tickets
 * through the ticket service. A hub subscription refreshes the single-ticket panel when a changed
 * ticket is among the selected ones.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using Easy.MessageHub;
	using CYLATRO.Shared.Extensions;
	using CYLATRO.Wawi.Contracts.Account;
	using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
	using CYLATRO.Wawi.Contracts.Windows;
	using CYLATRO.Wawi.Contracts.Windows.Dialog;
	using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts;
	using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;
	using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
	using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
	using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.InboundCommunication;
	using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.MessageBusEvents;
	using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.OutboundCommunication;
	using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.PredefinedAnswer;
	using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
	using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.MultipleTicketsSelectedView;
	using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView;

	public class TicketConversationsViewController : WawiContentControllerBase<TicketConversationsViewModel>
	{
		private readonly SingleTicketSelectedViewController _singleTicketSelectedViewController;
		private readonly MultipleTicketsSelectedViewController _multipleTicketsSelectedViewController;
		private readonly ITicketService _ticketService;
		/// <summary>
		/// Starts empty, so the no-ticket panel applies until a selection is set.
		/// SetCurrentlySelectedTickets stores the caller's list itself, not a copy.
		/// </summary>
		private List<Ticket> _currentlySelectedTickets = new List<Ticket>();

		/// <summary>
		/// Holds the Guid tokens returned by the hub's Subscribe calls.
		/// </summary>
		private readonly List<System.Guid> _messageBusSubscriptions = new List<System.Guid>();
		private readonly IUserAccountService _userAccountService;
		private readonly IMessageHub _publisher;

		public TicketConversationsViewController(
			IUserAccountService userAccountService,
			IMessageHub publisher,
			IDialogWindowService dialogWindowService,
			IRespondToMultipleTicketsService respondToMultipleTicketsService,
			IRespondToMultipleTicketsWithUiService respondToMultipleTicketsWithUiService,
			CYLATRO.Data.Contracts.TransferObjects.Organizer.IFileUploadFileSystemService filesystemService,
			ITicketService ticketService,
			IDraftService draftService,
			IPredefinedAnswerService predefinedAnswerService,
			IAgentService agentService,
			IMessageWindowService messageWindowService,
			IOutboundCommunicationService outputChannelService,
			IInboundCommunicationService inputChannelService,
			ICustomerService customerService,
			IVorgangsDispatcher vorgangsDispatcher,
			ISignaturenService signaturenService)
		{
			this._userAccountService = userAccountService;
			this._publisher = publisher;
			this._ticketService = ticketService;
			// Most injected services are passed through to the single-ticket controller. This
			// controller keeps only the user account service, the hub and the ticket service.
			this._singleTicketSelectedViewController = new SingleTicketSelectedViewController(
					publisher,
					filesystemService,
					dialogWindowService,
					respondToMultipleTicketsService,
					userAccountService,
					draftService,
					ticketService,
					predefinedAnswerService,
					agentService,
					messageWindowService,
					outputChannelService,
					inputChannelService,
					customerService,
					vorgangsDispatcher,
					signaturenService);

			this._multipleTicketsSelectedViewController = new MultipleTicketsSelectedViewController(respondToMultipleTicketsWithUiService, publisher);

			// Built after both child controllers, because it takes their view models.
			this.ViewModel = new TicketConversationsViewModel(
				this._singleTicketSelectedViewController.ViewModel,
				this._multipleTicketsSelectedViewController.ViewModel);

			this._messageBusSubscriptions.Add(this._publisher.Subscribe<TicketsChangedMessageBase>(this.OnTicketsChanged));
		}

		internal void ForceRefreshPostfaecher()
		{
			this._singleTicketSelectedViewController.ForceRefreshPostfaecher();
		}

		/// <summary>
		/// Collapses all three panels first and then makes exactly one visible: a count of 0 shows
		/// the no-ticket panel, 1 the single-ticket panel, and 2 or more the multiple-ticket panel.
		/// </summary>
		private void SelectCorrectView()
		{
			var noTicketSelected = this._currentlySelectedTickets.IsEmpty();
			var singleTicketSelected = this._currentlySelectedTickets.Count == 1;
			var multipleTicketsSelected = this._currentlySelectedTickets.Count > 1;

			this.ViewModel.NoTicketSelectedVisibility = Visibility.Collapsed;
			this.ViewModel.SingleTicketSelectedVisibility = Visibility.Collapsed;
			this.ViewModel.MultipleTicketsSelectedVisibility = Visibility.Collapsed;

			if (noTicketSelected)
			{
				this.ViewModel.NoTicketSelectedVisibility = Visibility.Visible;
			}
			else if (singleTicketSelected)
			{
				this.ViewModel.SingleTicketSelectedVisibility = Visibility.Visible;
			}
			else if (multipleTicketsSelected)
			{
				this.ViewModel.MultipleTicketsSelectedVisibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// Starts the base initialization and both child initializations together, and completes
		/// when all three have finished.
		/// </summary>
		protected override System.Threading.Tasks.Task OnInitializeAsync()
		{
			return System.Threading.Tasks.Task.WhenAll(
				   base.OnInitializeAsync(),
				   this._singleTicketSelectedViewController.InitializeAsync(),
				   this._multipleTicketsSelectedViewController.InitializeAsync());
		}

		/// <summary>
		/// Refreshes only when keys overlap. With A and B selected, a message naming B and C
		/// triggers UpdateOnTicketChanged, while one naming only C does not. The refresh goes to
		/// the single-ticket controller even when several tickets are selected.
		/// </summary>
		private void OnTicketsChanged(TicketsChangedMessageBase obj)
		{
			var idsOfChangedTickets = obj.Tickets.Select(ticket => ticket.Key).ToList();
			if (this._currentlySelectedTickets.Any(ticket => idsOfChangedTickets.Contains(ticket.Key)))
			{
				this._singleTicketSelectedViewController.UpdateOnTicketChanged();
			}
		}

		/// <summary>
		/// The order is: store the list, switch panels, end the user's reading, and start reading
		/// for the new keys; an empty list starts reading of nothing. Only after that are both
		/// children updated and the single-ticket panel refreshed. saveAndRestoreDrafts reaches
		/// only the single-ticket controller.
		/// </summary>
		internal void SetCurrentlySelectedTickets(List<Ticket> tickets, bool saveAndRestoreDrafts)
		{
			this._currentlySelectedTickets = tickets;
			this.SelectCorrectView();

			this._ticketService.EndReadingTickets(this._userAccountService.CurrentUser.BenutzerKey);
			this._ticketService.StartReadingTickets(this._currentlySelectedTickets.Select(x => x.Key), this._userAccountService.CurrentUser.BenutzerKey);

			this._singleTicketSelectedViewController.SetCurrentlySelectedTickets(tickets, saveAndRestoreDrafts);
			this._multipleTicketsSelectedViewController.SetCurrentlySelectedTickets(tickets);
			this._singleTicketSelectedViewController.UpdateOnTicketChanged();
		}

		/// <summary>
		/// Like the other forwarding methods here, this passes straight to the single-ticket
		/// controller; the multiple-ticket controller is not informed.
		/// </summary>
		internal void UpdateCustomer(CustomerModel customerModel)
		{
			this._singleTicketSelectedViewController.SetCustomer(customerModel);
		}

		internal void UpdateTicketItems(List<Ticket> tickets)
		{
			this._singleTicketSelectedViewController.UpdateTicketItems(tickets);
		}

		internal void ForceRefreshSignaturen()
		{
			this._singleTicketSelectedViewController.ForceRefreshSignaturen();
		}
	}
}
