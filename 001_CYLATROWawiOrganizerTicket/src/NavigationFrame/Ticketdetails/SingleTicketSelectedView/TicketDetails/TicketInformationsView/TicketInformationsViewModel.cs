/*
 * Holds the choices and current selections for a ticket's priority, status and assigned agent,
 * together with the group and customer-or-supplier lookup view models. Setting a selection only
 * stores the value. A change reaches listeners only when the matching Raise method is called,
 * which fires an internal event carrying the priority, the status key or the agent's User model.
 * Callers should therefore set the selection first and then raise. If no handler is attached,
 * raising does nothing.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Core;
using CYLATRO.Wawi.CoreConnector.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Ressources;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
using CYLATRO.Wawi.Organizer.Ticket.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenView;
using CYLATRO.Wawi.Privileges.Checker;
using System;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.TicketInformationsView
{
	public class TicketInformationsViewModel : WawiViewModelBase
	{
		private AssigneeViewModel _selectedAgent;
		private TicketPriorityViewModel _selectedPriority;
		/// <summary>
		/// Holds the value of SelectedStatus.
		/// </summary>
		private TicketStatusViewModel _availableStatuses;

		internal TicketInformationsViewModel(
			MultiGruppeViewModel gruppenViewModel,
			TicketInformationsCommands commands,
			ObservableDataSource<TicketPriorityViewModel> availablePriorities,
			ObservableDataSource<TicketStatusViewModel> availableStatuses,
			ObservableDataSource<AssigneeViewModel> availableAgentsDatasource,
			FindCustomerOrLieferantViewModel findCustomerOrLieferantViewModel)
		{
			Commands = commands;
			AvailablePriorities = availablePriorities;
			AvailableStatuses = availableStatuses;
			AvailableAgentsDatasource = availableAgentsDatasource;
			FindCustomerOrLieferantViewModel = findCustomerOrLieferantViewModel;
			MultiGruppenViewModel = gruppenViewModel;
		}

		internal event EventHandler<CYLATRO.Data.Contracts.Keys.Ticketsystem.StatusKey> TicketStatusChangeRequested;

		internal event EventHandler<CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations.TicketPriority> TicketPriorityChangeRequested;

		internal event EventHandler<User> TicketAgentChangeRequested;

		public AssigneeViewModel SelectedAgent {
			get => _selectedAgent;
			set {
				SetField(ref _selectedAgent, value);
			}
		}
		public MultiGruppeViewModel MultiGruppenViewModel { get; }
		public TicketInformationsCommands Commands { get; set; }

		public ObservableDataSource<TicketPriorityViewModel> AvailablePriorities { get; }

		public TicketPriorityViewModel SelectedPriority {
			get => _selectedPriority;
			set { SetField(ref _selectedPriority, value); }
		}

		public ObservableDataSource<TicketStatusViewModel> AvailableStatuses { get; }

		public TicketStatusViewModel SelectedStatus {
			get => _availableStatuses;
			set {
				SetField(ref _availableStatuses, value);
			}
		}

		public ObservableDataSource<AssigneeViewModel> AvailableAgentsDatasource { get; }

		public FindCustomerOrLieferantViewModel FindCustomerOrLieferantViewModel { get; }

		/// <summary>
		/// SelectedPriority is used without a null check, so a priority must be selected before
		/// this is called.
		/// </summary>
		public void RaiseUpdatePriority()
		{
			TicketPriorityChangeRequested?.Invoke(this, SelectedPriority.Priority);
		}

		/// <summary>
		/// SelectedStatus is used without a null check, so a status must be selected before this is
		/// called.
		/// </summary>
		public void RaiseUpdateStatus()
		{
			TicketStatusChangeRequested?.Invoke(this, SelectedStatus.StatusKey);
		}

		/// <summary>
		/// Unlike the other two, this tolerates a missing selection and raises the event with null
		/// when no agent is selected.
		/// </summary>
		internal void RaiseUpdateAgent()
		{
			TicketAgentChangeRequested?.Invoke(this, SelectedAgent?.GetModel());
		}
	}
}
