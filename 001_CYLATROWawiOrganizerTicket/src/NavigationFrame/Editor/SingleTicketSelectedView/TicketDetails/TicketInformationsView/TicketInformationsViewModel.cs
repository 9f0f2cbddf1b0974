/*
 * Backs the ticket information panel: it exposes data sources for readers, priorities, statuses
 * and agents, plus label and customer-search sub-view models, and keeps the currently selected
 * priority, status and agent. The Raise methods turn a selection into a change request by invoking
 * the matching internal event with the selected value; the view model itself changes no ticket,
 * and when no handler is attached nothing happens.
 */
using System;
using JetBrains.Annotations;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
using CYLATRO.Wawi.Organizer.Ticket.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.LabelView;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.TicketDetails.TicketInformationsView
{
    public class TicketInformationsViewModel : WawiViewModelBase
    {
        private AssigneeViewModel _selectedAgent;
        private TicketPriorityViewModel _selectedPriority;
        private TicketStatusViewModel _availableStatuses;

        /// <summary>
        /// Subscribers receive the requested value as the event argument, and the sender is always
        /// this view model.
        /// </summary>
        internal event EventHandler<StatusKey> TicketStatusChangeRequested;
        internal event EventHandler<TicketPriority> TicketPriorityChangeRequested;
        internal event EventHandler<AgentModel> TicketAgentChangeRequested;

        internal TicketInformationsViewModel(ObservableDataSource<TicketReaderViewModel> ticketReadersDatasource, MultiLabelViewModel labelsViewModel, [NotNull] TicketInformationsCommands commands,
            ObservableDataSource<TicketPriorityViewModel> availablePriorities, [NotNull] ObservableDataSource<TicketStatusViewModel> availableStatuses, [NotNull] ObservableDataSource<AssigneeViewModel> availableAgentsDatasource,
            FindCustomerViewModel findCustomerViewModel)
        {
            TicketReadersDatasource = ticketReadersDatasource;
            Commands = commands;
            AvailablePriorities = availablePriorities;
            AvailableStatuses = availableStatuses;
            AvailableAgentsDatasource = availableAgentsDatasource;
            FindCustomerViewModel = findCustomerViewModel;
            MultiLabelViewModel = labelsViewModel;
        }

        public void RaiseUpdatePriority()
        {
            // Reads SelectedPriority without a null check, so a priority must be selected before
            // this is called.
            TicketPriorityChangeRequested?.Invoke(this, SelectedPriority.Priority);
        }

        public void RaiseUpdateStatus()
        {
            // As with priority, a status must be selected; only its StatusKey is passed on.
            TicketStatusChangeRequested?.Invoke(this, SelectedStatus.StatusKey);
        }
        internal void RaiseUpdateAgent()
        {
           // Unlike the other two, a missing agent is tolerated here and sent as a null argument.
           TicketAgentChangeRequested?.Invoke(this, SelectedAgent?.GetModel());
}

        public ObservableDataSource<TicketReaderViewModel> TicketReadersDatasource { get; }

        public AssigneeViewModel SelectedAgent
        {
            get => _selectedAgent;
            set => SetField(ref _selectedAgent, value);
        }

        public MultiLabelViewModel MultiLabelViewModel { get; }

        /// <summary>
        /// The only property with a public setter, so the command set can be replaced after
        /// construction.
        /// </summary>
        public TicketInformationsCommands Commands { get; set; }

        public ObservableDataSource<TicketPriorityViewModel> AvailablePriorities { get; }

        public TicketPriorityViewModel SelectedPriority
        {
            get => _selectedPriority;
            set => SetField(ref _selectedPriority, value);
        }

        public ObservableDataSource<TicketStatusViewModel> AvailableStatuses { get; }

        public TicketStatusViewModel SelectedStatus
        {
            // SelectedStatus is kept in the _availableStatuses field; AvailableStatuses itself is
            // a separate property.
            get => _availableStatuses;
            set => SetField(ref _availableStatuses, value);
        }

        public ObservableDataSource<AssigneeViewModel> AvailableAgentsDatasource { get; }

        public FindCustomerViewModel FindCustomerViewModel { get; }
    }
}
