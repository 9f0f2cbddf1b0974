/*
 * Holds the editable ticket fields (agent, priority and status), their selectable options, the
 * group selection and the customer or supplier search. The selection setters only store values.
 * Nothing is applied until a Raise method runs, which reads the current selection and publishes it
 * through its event for a subscriber to act on. The option sources and child view models are
 * get-only and set once in the constructor.
 */
using System;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenView;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;

using AssigneeViewModel = CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels.AssigneeViewModel;

public sealed class TicketInformationsViewModel : WawiViewModelBase
{
    private AssigneeViewModel _selectedAgent;
    private TicketPriorityViewModel _selectedPriority;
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

    /// <summary>
    /// Subscribers receive the chosen status key, priority or user rather than the view models,
    /// with this instance as the sender.
    /// </summary>
    internal event EventHandler<StatusKey> TicketStatusChangeRequested;

    internal event EventHandler<TicketPriority> TicketPriorityChangeRequested;

    internal event EventHandler<User> TicketAgentChangeRequested;

    public MultiGruppeViewModel MultiGruppenViewModel { get; }

    public TicketInformationsCommands Commands { get; set; }

    public ObservableDataSource<TicketPriorityViewModel> AvailablePriorities { get; }

    public ObservableDataSource<TicketStatusViewModel> AvailableStatuses { get; }

    public ObservableDataSource<AssigneeViewModel> AvailableAgentsDatasource { get; }

    public FindCustomerOrLieferantViewModel FindCustomerOrLieferantViewModel { get; }

    public AssigneeViewModel SelectedAgent
    {
        get => _selectedAgent;
        set => SetField(ref _selectedAgent, value);
    }

    public TicketPriorityViewModel SelectedPriority
    {
        get => _selectedPriority;
        set => SetField(ref _selectedPriority, value);
    }

    public TicketStatusViewModel SelectedStatus
    {
        get => _availableStatuses;
        set => SetField(ref _availableStatuses, value);
    }

    /// <summary>
    /// SelectedPriority must be set before this call, since its Priority is read without a null
    /// check. With no subscribers, nothing happens.
    /// </summary>
    public void RaiseUpdatePriority() =>
        TicketPriorityChangeRequested?.Invoke(this, SelectedPriority.Priority);

    /// <summary>
    /// As with priority, SelectedStatus must be set before this is called.
    /// </summary>
    public void RaiseUpdateStatus() =>
        TicketStatusChangeRequested?.Invoke(this, SelectedStatus.StatusKey);

    /// <summary>
    /// Unlike the other two, a missing selection is allowed here: with no SelectedAgent, the event
    /// is raised with a null user.
    /// </summary>
    internal void RaiseUpdateAgent() =>
        TicketAgentChangeRequested?.Invoke(this, SelectedAgent?.GetModel());
}
