/*
 * Backs the information panel of one selected ticket, showing its priority, status, groups,
 * Bearbeiter and contact. Four observable data sources feed the view model's lists, and the view
 * model's change requests become TicketService updates followed by message-hub publications. Hub
 * subscriptions bring status and Bearbeiter changes made elsewhere back into the shown selection.
 * SetCurrentSelectedTicket must be called before RefreshViewModelData or any change request can
 * act; while the ticket is null the handlers return early. Customer or Lieferant edits arrive
 * through FindCustomerController's callback, are saved, raised as TicketKundeLieferantChanged and
 * pushed to the Vorgangserkennung worker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Vorgangserkennung.MessageBusEvents;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Messages;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;
using CYLATRO.Wawi.Organizer.Ticket.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenView;
using CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.KundeBearbeiten;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Nachricht;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.TicketInformationsView
{
    public class TicketInformationsViewController : WawiContentControllerBase<TicketInformationsViewModel>
    {
        private readonly IVorgangserkennungWorker _vorgangserkennungWorker;
        private readonly TicketService _ticketService;
        private readonly FindCustomerController _findCustomerController;
        /// <summary>
        /// Keeps the Guid that each Subscribe call in SubscribeForMessages returns.
        /// </summary>
        private readonly List<Guid> _messageBusSubscriptions = new List<Guid>();
        private readonly IUserAccountService _userAccountService;
        private readonly ObservableDataSource<AssigneeViewModel> _assigneesDatasource;
        private readonly IMessageHub _publisher;
        private readonly ObservableDataSource<TicketPriorityViewModel> _prioritiesDatasource;
        private readonly ObservableDataSource<TicketStatusViewModel> _statusesDatasource;
        /// <summary>
        /// The ticket being shown; null means nothing is selected, and the request handlers, the
        /// hub handlers and GetGruppen all check for it before acting.
        /// </summary>
        private TicketInformationsModel _currentSelectedTicket;
        private readonly ObservableDataSource<GruppeViewModel> _multiGruppeViewDatasource;

        public TicketInformationsViewController(
            IDialogWindowService dialogWindowService,
            IUserAccountService userAccountService,
            IMessageHub publisher,
            IVorgangserkennungWorker vorgangserkennungWorker,
            TicketService ticketService,
            IKundeBearbeitenDialogService kundeBearbeitenDialogService)
        {
            _userAccountService = userAccountService;
            _publisher = publisher;
            _vorgangserkennungWorker = vorgangserkennungWorker;
            _ticketService = ticketService;

            // The command is given this controller so that it can call back into it.
            var commands = new TicketInformationsCommands(new SetCurrentUserAsAgentCommand(this));
            // The data sources get loader delegates rather than data; a loader runs when
            // RefreshDataAsync is called, as in OnInitializeAsync or after a
            // StatusVerwaltungSavedMessage.
            _assigneesDatasource = new ObservableDataSource<AssigneeViewModel>(GetAssignees);
            _statusesDatasource = new ObservableDataSource<TicketStatusViewModel>(GetStatuses);
            _multiGruppeViewDatasource = new ObservableDataSource<GruppeViewModel>(GetGruppen);
            _prioritiesDatasource = new ObservableDataSource<TicketPriorityViewModel>(GetTicketPriorities);
            var gruppenViewModel = new MultiGruppeViewModel(_multiGruppeViewDatasource);

            // Subscribing before ViewModel is assigned is harmless here, because during
            // construction _currentSelectedTicket is still null and both ticket handlers return
            // before touching ViewModel.
            SubscribeForMessages();
            // SaveCustomerOnChange runs after a contact change is committed; the controller must
            // exist before the next line because its ViewModel is passed into
            // TicketInformationsViewModel.
            _findCustomerController = new FindCustomerController(dialogWindowService, kundeBearbeitenDialogService, userAccountService, SaveCustomerOnChange);

            ViewModel = new TicketInformationsViewModel(gruppenViewModel, commands, _prioritiesDatasource, _statusesDatasource, _assigneesDatasource, _findCustomerController.ViewModel);

            ViewModel.TicketStatusChangeRequested += ViewModelOnTicketStatusChangeRequested;
            ViewModel.TicketPriorityChangeRequested += ViewModelOnTicketPriorityChangeRequested;
            ViewModel.TicketAgentChangeRequested += ViewModelOnAgentChangeRequested;
        }

        private void SubscribeForMessages()
        {
            // Saving the status administration reloads the status list, so that new or renamed
            // statuses appear.
            _messageBusSubscriptions.Add(_publisher.Subscribe<StatusVerwaltungSavedMessage>(async _ =>
            {
                await _statusesDatasource.RefreshDataAsync();
            }));

            _messageBusSubscriptions.Add(
                _publisher.Subscribe<TicketStatusChangedMessage>(OnTicketStatusChanged));

            _messageBusSubscriptions.Add(
                _publisher.Subscribe<TicketBearbeiterChangedMessage>(OnTicketBearbeiterChanged));
        }

        /// <summary>
        /// Several tickets can change in one message; the selection is only updated when the shown
        /// ticket is among them.
        /// </summary>
        private void OnTicketBearbeiterChanged(TicketBearbeiterChangedMessage obj)
        {
            // The field is copied once so that a concurrent SetCurrentSelectedTicketNull cannot
            // null it between the check and the lambda.
            var currentSelectedTicket = _currentSelectedTicket;
            if (currentSelectedTicket == null ||
                obj.TicketKeys == null)
            {
                return;
            }

            if (obj.TicketKeys.Any(ticketKeysThatChanged =>
                ticketKeysThatChanged.Equals(currentSelectedTicket.Key)))
            {
                // A null NeuerBearbeiter clears the selection, and so does a key that is missing
                // from the loaded agent list.
                ViewModel.SelectedAgent = obj.NeuerBearbeiter == null
                    ? null
                    : ViewModel.AvailableAgentsDatasource.FirstOrDefault(x =>
                        x.Key == obj.NeuerBearbeiter.Key);
            }
        }

        private void OnTicketStatusChanged(TicketStatusChangedMessage obj)
        {
            var currentSelectedTicket = _currentSelectedTicket;
            if (currentSelectedTicket == null)
                return;

            if (obj.TicketKeys.Any(ticketKeysThatChanged =>
                ticketKeysThatChanged.Equals(currentSelectedTicket.Key)))
            {
                // If the status key is not in AvailableStatuses, for example because the list has
                // not been reloaded, SelectedStatus becomes null.
                ViewModel.SelectedStatus =
                    ViewModel.AvailableStatuses.FirstOrDefault(x => x.StatusKey == obj.StatusKey);
            }
        }

        /// <summary>
        /// Saves the customer and the Lieferant key in one call, and either may be null. Then it
        /// notifies listeners with origin Ticketdetails and queues the ticket for
        /// Vorgangserkennung.
        /// </summary>
        private void SaveCustomerOnChange(PostCommitActionParameter obj)
        {
            if (_currentSelectedTicket == null)
                return;

            // The service APIs take sets of keys for bulk updates, so a single-element set is
            // built, with capacity 1.
            var ticketKeys = new HashSet<TicketKey>(1) { _currentSelectedTicket.Key };
            _ticketService.UpdateTicketKundeAndLieferant(ticketKeys, obj.Customer?.Key, obj.Lieferant?.Key);
            OnTicketKundeLieferantChanged(new TicketAnsprechpartnerChangedEventArgs(ticketKeys, obj.Customer, obj.Lieferant, TicketAnsprechpartnerChangedEventArgs.EventUrsprung.Ticketdetails));
            _vorgangserkennungWorker.Push(ticketKeys);
        }

        internal event EventHandler<TicketAnsprechpartnerChangedEventArgs> TicketKundeLieferantChanged;

        private IEnumerable<AssigneeViewModel> GetAssignees()
        {
            // Only agents of the connected Mandant are offered.
            return AgentService.GetAgents(_userAccountService.ConnectedMandantKey).Select(x => new AssigneeViewModel(x));
        }

        private void ViewModelOnTicketPriorityChangeRequested(object sender, TicketPriority e)
        {
            if (_currentSelectedTicket == null)
                return;

            // The new priority is read from ViewModel.SelectedPriority, not from e, so
            // SelectedPriority must already hold the chosen value when the event fires.
            UpdateTicketPriority(_currentSelectedTicket, ViewModel.SelectedPriority.Priority);
        }

        private void ViewModelOnAgentChangeRequested(object sender, Core.Domain.User agent)
        {
            if (_currentSelectedTicket == null)
                return;

            // A null agent is passed on and clears the Bearbeiter, since UpdateToSelectedAgent
            // forwards agentModel?.Key.
            UpdateToSelectedAgent(_currentSelectedTicket, agent);
        }

        private void ViewModelOnTicketStatusChangeRequested(object sender, StatusKey e)
        {
            if (_currentSelectedTicket == null)
                return;

            // Like the priority handler, this reads ViewModel.SelectedStatus instead of the
            // event's StatusKey.
            UpdateToSelectedStatus(_currentSelectedTicket, ViewModel.SelectedStatus.GetModel());
        }

        private IEnumerable<TicketStatusViewModel> GetStatuses()
        {
            return StatusService.GetAll().Select(x => new TicketStatusViewModel(x));
        }

        private IEnumerable<TicketPriorityViewModel> GetTicketPriorities()
        {
            return Enum.GetValues(typeof(TicketPriority))
                .Cast<TicketPriority>()
                .Where(priority => priority != default(TicketPriority)) // Kann man nicht im TicketDetails setzen
                .Select(priority => new TicketPriorityViewModel(priority));
        }

        protected override Task OnInitializeAsync()
        {
            // All four lists and the base initialization load in parallel; the group list is empty
            // here unless a ticket was set beforehand.
            return Task.WhenAll(_prioritiesDatasource.RefreshDataAsync(),
                _statusesDatasource.RefreshDataAsync(),
                _multiGruppeViewDatasource.RefreshDataAsync(),
                _assigneesDatasource.RefreshDataAsync(),
                base.OnInitializeAsync());
        }

        private IEnumerable<GruppeViewModel> GetGruppen()
        {
            if (_currentSelectedTicket == null)
            {
                return new List<GruppeViewModel>();
            }

            // The ticket's group Text serves as both label and tooltip, and Farbe becomes the
            // background; the projection is lazy and is evaluated when the data source enumerates
            // it.
            return _currentSelectedTicket.Gruppen.Select(x =>
                new GruppeViewModel()
                {
                    DisplayText = x.Text,
                    BackgroundBrush = x.Farbe,
                    Tooltip = x.Text
                });
        }

        internal void RefreshViewModelData()
        {
            if (_currentSelectedTicket != null)
            {
                RefreshViewModelData(_currentSelectedTicket);
            }
        }

        internal void RefreshViewModelData(TicketInformationsModel currentSelectedTicket)
        {
            // Throws for null, unlike the parameterless overload, which skips.
            CodeGuard.ArgumentNotNull(currentSelectedTicket, nameof(currentSelectedTicket));

            // The lookups need the data sources to be loaded already; an empty list yields null
            // selections.
            ViewModel.SelectedAgent = currentSelectedTicket.HatBearbeiter ?
                ViewModel.AvailableAgentsDatasource.FirstOrDefault(x => x.Key == currentSelectedTicket.Bearbeiter.Key) :
                null;

            ViewModel.SelectedPriority = ViewModel.AvailablePriorities.FirstOrDefault(x => x.Priority == currentSelectedTicket.Prioritaet);

            ViewModel.SelectedStatus = ViewModel.AvailableStatuses.FirstOrDefault(x => Equals(currentSelectedTicket.StatusKey, x.GetModel().Key));

            // Kunde takes precedence over Lieferant. With neither, the contact name is cleared and
            // the sender address of the newest message is offered, or null when the ticket has no
            // messages.
            if (currentSelectedTicket.HatKunde)
            {
                _findCustomerController.SetContact(currentSelectedTicket.Kunde);
            }
            else if (currentSelectedTicket.HatLieferant)
            {
                _findCustomerController.SetContact(currentSelectedTicket.Lieferant);
            }
            else
            {
                _findCustomerController.RemoveContactName();
                _findCustomerController.SetResponseChannelAddress(currentSelectedTicket.Nachrichten.OrderByDescending(x => x.Erstelldatum).FirstOrDefault()?.AbsenderMailAdresse);
            }
        }

        internal void SetCurrentUserAsAgentForCurrentSelectedTicket()
        {
            // If the current user has no agent record in the connected Mandant, nothing changes.
            var agent = AgentService.GetAgent(_userAccountService.CurrentUser.BenutzerKey, _userAccountService.ConnectedMandantKey);
            if (agent == null)
                return;

            SetAgentForCurrentSelectedTicket(agent);
        }

        private void SetAgentForCurrentSelectedTicket(Core.Domain.User user)
        {
            if (_currentSelectedTicket == null)
                return;

            // Skips the update when this user is already the selected agent, avoiding a redundant
            // save and message.
            if (ViewModel.SelectedAgent is { } agentModel && agentModel.Key.Equals(user.Key))
                return;

            var ticketKeys = new HashSet<TicketKey>(1) { _currentSelectedTicket.Key };
            _ticketService.UpdateTicketBearbeiter(ticketKeys, user.Key);
            // This controller's own TicketBearbeiterChangedMessage subscription then updates
            // SelectedAgent, since it listens on the same hub.
            _publisher.Publish(new TicketBearbeiterChangedMessage(ticketKeys, user));
        }

        internal void UpdateTicketPriority(TicketInformationsModel ticket, TicketPriority priority)
        {
            var ticketPriority = priority;
            var ticketKeys = new HashSet<TicketKey>(1) { ticket.Key };
            // Saves first and publishes afterwards, so that subscribers reacting to the message
            // see the saved state.
            _ticketService.UpdateTicketPriority(ticketKeys, ticketPriority);
            _publisher.Publish(new TicketPriorityChangedMessage(ticketKeys, ticketPriority));
        }

        private void UpdateToSelectedAgent(TicketInformationsModel ticket, Core.Domain.User agentModel)
        {
            var ticketKeys = new HashSet<TicketKey>(1) { ticket.Key };
            _ticketService.UpdateTicketBearbeiter(ticketKeys, agentModel?.Key);
            _publisher.Publish(new TicketBearbeiterChangedMessage(ticketKeys, agentModel));
        }

        internal void UpdateToSelectedStatus(TicketInformationsModel ticket, StatusModel status)
        {
            var ticketKeys = new HashSet<TicketKey>(1) { ticket.Key };
            _ticketService.UpdateTicketStatus(ticketKeys, status.Key);
            // The message carries both the status key and its name.
            _publisher.Publish(new TicketStatusChangedMessage(ticketKeys, status.Key, status.Name));
        }

        internal void SetCurrentSelectedTicket(TicketInformationsModel ticket)
        {
            // Only stores the reference; the view model and the group list are not updated until
            // RefreshViewModelData or a data-source refresh runs.
            _currentSelectedTicket = ticket;
        }

        internal void SetCurrentSelectedTicketNull()
        {
            SetCurrentSelectedTicket(null);
        }

        internal void SetCustomer(CustomerModel customerModel)
        {
            _findCustomerController.SetContact(customerModel);
        }

        internal void UpdateBearbeiterOnSelectedTickets(Core.Domain.User agentModel)
        {
            // A null agent or one not in the loaded list clears the selection; nothing is saved
            // here.
            ViewModel.SelectedAgent = ViewModel.AvailableAgentsDatasource.FirstOrDefault(availableAgent =>
                availableAgent.Key == agentModel?.Key);
        }

        private void OnTicketKundeLieferantChanged(TicketAnsprechpartnerChangedEventArgs e)
        {
            TicketKundeLieferantChanged?.Invoke(this, e);
        }
    }
}
