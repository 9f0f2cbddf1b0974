/*
 * Binds a ticket-details panel to the tickets currently selected elsewhere and writes the user's
 * edits back to them. It builds data sources for readers, priorities, statuses, labels and
 * assignees, each filled by a getter that reads the shared _currentlySelectedTickets list. Edits
 * from view-model events, commands or dialogs change every selected ticket, save the list through
 * the ticket service with the current user's key, and then publish a change message on the hub.
 * Callers set the selection with SetCurrentlySelectedTickets and then call RefreshUi to copy that
 * ticket into the view. Readers, labels, view refresh and customer removal act only when exactly
 * one ticket is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Easy.MessageHub;
using JetBrains.Annotations;
using CYLATRO.Wawi.Contracts.Account;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.MessageBusEvents;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.AgentQuickSelection;
using CYLATRO.Wawi.Organizer.Ticket.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.LabelView;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.TicketDetails.TicketInformationsView
{
    /// <summary>
    /// Controller for the details panel, whose view model it builds in the constructor and whose
    /// selection it keeps in _currentlySelectedTickets.
    /// </summary>
    public class TicketInformationsViewController : WawiContentControllerBase<TicketInformationsViewModel>
    {
        private readonly ObservableDataSource<LabelViewModel> _multiLabelViewDatasource;
        private readonly IDialogWindowService _dialogWindowService;
        private readonly ObservableDataSource<AssigneeViewModel> _assigneesDatasource;
        private readonly FindCustomerController _findCustomerController;
        private readonly IUserAccountService _userAccountService;
        private readonly Easy.MessageHub.IMessageHub _publisher;
        private readonly ObservableDataSource<TicketReaderViewModel> _ticketReadersDatasource;
        private readonly ObservableDataSource<TicketPriorityViewModel> _prioritiesDatasource;
        private readonly ObservableDataSource<TicketStatusViewModel> _statusesDatasource;
        private readonly ITicketService _ticketService;
        private readonly IAgentService _agentService;
        /// <summary>
        /// Holds the list passed to SetCurrentlySelectedTickets by reference, not a copy. It starts
        /// empty, so the single-ticket getters return empty results until a selection is set.
        /// </summary>
        private List<Core.Domain.Ticket.Ticket> _currentlySelectedTickets = new List<Core.Domain.Ticket.Ticket>();
        /// <summary>
        /// Holds the Guid tokens returned by the message hub's Subscribe calls.
        /// </summary>
        private readonly List<Guid> _messageBusSubscriptions = new List<Guid>();
        private readonly StatusService _statusService;
        /// <summary>
        /// Is true only inside RefreshUi's try block. While it is set, OnViewModelPropertyChanged
        /// ignores priority and status changes, so filling the view does not save them back.
        /// </summary>
        private bool _isRefreshingUi;

        internal TicketInformationsViewController(
            IDialogWindowService dialogWindowService,
            IUserAccountService userAccountService,
            Easy.MessageHub.IMessageHub publisher,
            ITicketService ticketService,
            IAgentService agentService,
            ICustomerService customerService
        )
        {
            _dialogWindowService = dialogWindowService;
            _userAccountService = userAccountService;
            _publisher = publisher;
            _ticketService = ticketService;
            _agentService = agentService;
            // The status service is built from the same ticket service and is the source of
            // GetStatuses.
            _statusService = new StatusService(ticketService);

            // The commands receive the controller itself, so they can call back into its internal
            // update methods.
            var commands = new TicketInformationsCommands(
                new UpdateAssigneeCommand(this),
                new SetCurrentUserAsAgentCommand(this)
            );

            // Each data source gets a getter method instead of a fixed list. The getters read
            // _currentlySelectedTickets when a refresh runs, so the results follow whatever is
            // selected at that moment.
            _assigneesDatasource = new ObservableDataSource<AssigneeViewModel>(this.GetAssignees);

            _statusesDatasource = new ObservableDataSource<TicketStatusViewModel>(this.GetStatuses);
            _multiLabelViewDatasource = new ObservableDataSource<LabelViewModel>(GetLabels);
            _ticketReadersDatasource = new ObservableDataSource<TicketReaderViewModel>(GetTicketReaders);
            _prioritiesDatasource = new ObservableDataSource<TicketPriorityViewModel>(GetTicketPriorities);

            var multiLabelViewModel = new MultiLabelViewModel(_multiLabelViewDatasource);

            // A ForceRefreshStatusesMessage from anywhere on the hub reloads the status list. The
            // subscription token is kept with the others.
            this._messageBusSubscriptions.Add(_publisher.Subscribe<ForceRefreshStatusesMessage>(
                async _ => { await _statusesDatasource.RefreshDataAsync(); })
            );

            // SaveCustomerOnChange is handed to the customer finder as its callback, so persisting
            // a customer change goes through this controller.
            _findCustomerController = new FindCustomerController(
                dialogWindowService,
                customerService,
                SaveCustomerOnChange
            );

            ViewModel = new TicketInformationsViewModel(
                _ticketReadersDatasource,
                multiLabelViewModel,
                commands,
                _prioritiesDatasource,
                _statusesDatasource,
                _assigneesDatasource,
                _findCustomerController.ViewModel
            );

            // Priority and status edits arrive either as property changes or as explicit
            // change-request events, and both paths end in the same UpdateTo methods.
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
            ViewModel.TicketStatusChangeRequested += ViewModelOnTicketStatusChangeRequested;
            ViewModel.TicketPriorityChangeRequested += ViewModelOnTicketPriorityChangeRequested;
            ViewModel.TicketAgentChangeRequested += ViewModelOnAgentChangeRequested;
        }

        private void SaveCustomerOnChange(CustomerModel obj)
        {
            // Only a ticket returned by SingleOrNull gets the customer. EditTickets and the
            // message still receive the whole selection list.
            _currentlySelectedTickets.SingleOrNull()?.SetCustomer(obj);

            _ticketService.EditTickets(_currentlySelectedTickets, _userAccountService.CurrentUser.BenutzerKey);
            _publisher.Publish(
                new TicketCustomerChangedMessage(_currentlySelectedTickets)
            );
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Skips the refresh-time assignments made by RefreshUi. Other properties fall through
            // the switch without effect.
            if (sender is TicketInformationsViewModel viewModel && !_isRefreshingUi)
            {
                switch (e.PropertyName)
                {
                    case nameof(ViewModel.SelectedPriority):
                        this.UpdateToSelectedPriority();
                        break;
                    case nameof(ViewModel.SelectedStatus):
                        this.UpdateToSelectedStatus();
                        break;
                }
            }
        }

        /// <summary>
        /// Offers every agent the agent service returns, with no filter by selection.
        /// </summary>
        private IEnumerable<AssigneeViewModel> GetAssignees() =>
            this._agentService
                .GetAgents()
                .Select(x => new AssigneeViewModel(x));

        private void ViewModelOnTicketPriorityChangeRequested(object sender, TicketPriority e)
        {
            this.UpdateToSelectedPriority();
        }

        private void ViewModelOnAgentChangeRequested(object sender, [JetBrains.Annotations.CanBeNull] AgentModel agentModel)
        {
            this.UpdateToSelectedAgent(agentModel);
        }

        private void ViewModelOnTicketStatusChangeRequested(object sender, CYLATRO.Data.Contracts.Keys.Ticketsystem.StatusKey e)
        {
            this.UpdateToSelectedStatus();
        }

        private IEnumerable<TicketReaderViewModel> GetTicketReaders()
        {
            var currentlySelectedTickets = this._currentlySelectedTickets;
            // With zero tickets or with several, no readers are shown.
            if (currentlySelectedTickets.Count != 1) return new List<TicketReaderViewModel>();

            var singleCurrentlySelectedTicket = currentlySelectedTickets[0];
            // Asks for readers of the one ticket's key and drops the current user, so people see
            // only others reading it.
            var readingUsers = this._ticketService.GetAllUserReadingTickets(new List<CYLATRO.Data.Contracts.Keys.Ticketsystem.TicketKey> {singleCurrentlySelectedTicket.Key})
                .Where(readingUser => readingUser.UserKey != this._userAccountService.CurrentUser.BenutzerKey);

            // Orders the readers by their IsReadingFor value before wrapping each one.
            return readingUsers.OrderBy(readingUser => readingUser.IsReadingFor)
                .Select(readingUser =>
                    new TicketReaderViewModel(
                        readingUser.FullName,
                        readingUser.Initials,
                        readingUser.IsReadingFor
                    )
                );
        }

        private IEnumerable<TicketStatusViewModel> GetStatuses() =>
            this._statusService
                .GetAll().Select(x => new TicketStatusViewModel(x));

        /// <summary>
        /// Creates one entry per TicketPriority value, in the ascending numeric order returned by
        /// Enum.GetValues.
        /// </summary>
        private IEnumerable<TicketPriorityViewModel> GetTicketPriorities() =>
            Enum.GetValues(typeof(TicketPriority))
                .Cast<TicketPriority>()
                .Select(x => new TicketPriorityViewModel(x));


        protected override async Task OnInitializeAsync()
        {
            // All five loads and the base initialization run concurrently. WhenAll completes when
            // all of them finish and rethrows a failure from any of them.
            await Task.WhenAll(
                _ticketReadersDatasource.RefreshDataAsync(),
                _prioritiesDatasource.RefreshDataAsync(),
                _statusesDatasource.RefreshDataAsync(),
                _multiLabelViewDatasource.RefreshDataAsync(),
                _assigneesDatasource.RefreshDataAsync(),
                base.OnInitializeAsync()
            );
        }

        private IEnumerable<LabelViewModel> GetLabels()
        {
            var currentlySelectedTickets = this._currentlySelectedTickets;
            // Labels are shown only for a single selected ticket.
            if (currentlySelectedTickets.Count != 1) return new List<LabelViewModel>();

            return currentlySelectedTickets[0].Labels.Select(x => new LabelViewModel
            {
                DisplayText = x.DisplayText,
                BackgroundBrushString = x.Color.ToString(),
                Tooltip = x.DisplayText
            });
        }


        /// <summary>
        /// Copies the single selected ticket into the view. Setting SelectedPriority and
        /// SelectedStatus raises PropertyChanged, which is ignored during the refresh, so nothing
        /// is saved or published. With zero or several tickets nothing is updated.
        /// </summary>
        internal void RefreshUi()
        {
            var currentlySelectedTickets = _currentlySelectedTickets;
            if (currentlySelectedTickets.Count == 1)
            {
                var singleCurrentlySelectedTicket = currentlySelectedTickets[0];

                // Looks up the agent by key in the loaded agent list. If the ticket has no
                // assignee, or the agent is missing from the list, the selection becomes null.
                // SelectedAgent is not handled in OnViewModelPropertyChanged, so it is set outside
                // the flag.
                ViewModel.SelectedAgent = singleCurrentlySelectedTicket.HasAssignee()
                    ? ViewModel.AvailableAgentsDatasource.FirstOrDefault(x =>
                        x.Key == singleCurrentlySelectedTicket.AgentModel.Key)
                    : null;

                _isRefreshingUi = true;
                try
                {
                    // FirstOrDefault leaves the selection null when no entry matches the ticket's
                    // priority.
                    ViewModel.SelectedPriority =
                        ViewModel.AvailablePriorities.FirstOrDefault(x =>
                            x.Priority == singleCurrentlySelectedTicket.Priority);

                    ViewModel.SelectedStatus =
                        ViewModel.AvailableStatuses.FirstOrDefault(x =>
                            Equals(singleCurrentlySelectedTicket.Status, x.GetModel()));
                }
                finally
                {
                    // Clearing the flag in finally keeps later edits from being silently ignored
                    // if an assignment throws.
                    _isRefreshingUi = false;
                }

                // The customer finder follows the ticket: it shows the ticket's customer or is
                // cleared.
                if (singleCurrentlySelectedTicket.HasCustomer())
                {
                    this._findCustomerController.SetCustomer(singleCurrentlySelectedTicket.Customer);
                }
                else
                {
                    this._findCustomerController.RemoveCurrentlyAssignedCustomer();
                }

                // The synchronous reloads make readers and labels reflect the newly shown ticket.
                _ticketReadersDatasource.RefreshData();
                _multiLabelViewDatasource.RefreshData();
            }
        }

        internal void ShowAgentQuickSelectionView()
        {
            // A new dialog controller is created on each call and disposed in the close callback,
            // whatever the result.
            var dialogController = ControllerBuilder.CreateControllerOfType<AgentQuickSelectionDialogController>();

            Action<IDialogCommandViewModel> onDialogClosedCallback = result =>
            {
                // Only a ConfirmAgentQuickSelectionCommand applies the chosen assignee. Closing
                // the dialog any other way changes nothing.
                if (((ICommandViewModel) result).Command is ConfirmAgentQuickSelectionCommand confirmAgentCommand)
                {
                    this.SetAgentForSelectedTickets(confirmAgentCommand.SelectedAssignee);
                }

                dialogController.Dispose();
            };

            _dialogWindowService
                .Show(dialogController, onDialogClosed: onDialogClosedCallback);
        }

        internal void SetCurrentUserAsAgentForSelectedTickets()
        {
            // Builds an assignee key from the current user's kBenutzer. If no agent exists for
            // that key, the method returns without changing anything.
            var agent = this._agentService.GetAgent(
                new CYLATRO.Data.Contracts.Keys.Ticketsystem.Specializations.AssigneeKey(this._userAccountService.CurrentUser.BenutzerKey.kBenutzer)
            );

            if (agent == null) return;
            this.SetAgentForSelectedTickets(new AssigneeViewModel(agent));
        }

        private void SetAgentForSelectedTickets(
            AssigneeViewModel selectedAssignee)
        {
            var currentlySelectedTickets = _currentlySelectedTickets;
            foreach (var ticket in currentlySelectedTickets)
            {
                // Every selected ticket gets the same agent. With an empty selection, EditTickets
                // still runs on the empty list and the message is published.
                ticket.SetAgent(selectedAssignee.GetModel());
            }

            this._ticketService.EditTickets(currentlySelectedTickets, this._userAccountService.CurrentUser.BenutzerKey);
            this._publisher.Publish(new TicketAgentChangedMessage(currentlySelectedTickets));
        }

        internal void UpdateToSelectedPriority()
        {
            var currentlySelectedTickets = _currentlySelectedTickets;
            foreach (var ticket in currentlySelectedTickets)
            {
                // Expects ViewModel.SelectedPriority to be set, and applies that one priority to
                // all selected tickets before a single save.
                ticket.SetPriority(ViewModel.SelectedPriority.Priority);
            }

            _ticketService.EditTickets(currentlySelectedTickets, _userAccountService.CurrentUser.BenutzerKey);
            _publisher.Publish(new TicketPriorityChangedMessage(currentlySelectedTickets));
        }

        private void UpdateToSelectedAgent(AgentModel agentModel)
        {
            var currentlySelectedTickets = _currentlySelectedTickets;
            foreach (var ticket in currentlySelectedTickets)
            {
                // A null agentModel is passed through to SetAgent for each ticket.
                ticket.SetAgent(agentModel);
            }

            this._ticketService.EditTickets(currentlySelectedTickets, this._userAccountService.CurrentUser.BenutzerKey);
            this._publisher.Publish(new TicketAgentChangedMessage(currentlySelectedTickets));
        }

        internal void UpdateToSelectedStatus()
        {
            var currentlySelectedTickets = this._currentlySelectedTickets;
            foreach (var ticket in currentlySelectedTickets)
            {
                // Expects ViewModel.SelectedStatus to be set. Its model is applied to every
                // selected ticket, then saved once and announced with one message.
                ticket.SetStatus(ViewModel.SelectedStatus.GetModel());
            }

            this._ticketService.EditTickets(currentlySelectedTickets, this._userAccountService.CurrentUser.BenutzerKey);
            this._publisher.Publish(new TicketStatusChangedMessage(currentlySelectedTickets));
        }

        internal void SetCurrentlySelectedTickets(List<Core.Domain.Ticket.Ticket> tickets)
        {
            // Only replaces the selection. Nothing is refreshed here, so callers follow with
            // RefreshUi to update the view.
            this._currentlySelectedTickets = tickets;
        }

        internal void SetCustomer(CustomerModel customerModel)
        {
            // Hands the customer to the customer finder without editing any ticket in this method.
            this._findCustomerController.SetCustomer(customerModel);
        }

        internal void RemoveCustomer()
        {
            // Removal applies only to a single selection. With zero or several tickets the call
            // does nothing.
            if (this._currentlySelectedTickets.Count == 1)
            {
                this._currentlySelectedTickets.Single().SetCustomer(null);

                this._ticketService.EditTickets(this._currentlySelectedTickets, this._userAccountService.CurrentUser.BenutzerKey);
                this._publisher.Publish(
                    new TicketCustomerChangedMessage(_currentlySelectedTickets)
                );

                // The finder is cleared after the save and publish, so the view matches the stored
                // ticket.
                this._findCustomerController.RemoveCurrentlyAssignedCustomer();
            }
        }
    }
}
