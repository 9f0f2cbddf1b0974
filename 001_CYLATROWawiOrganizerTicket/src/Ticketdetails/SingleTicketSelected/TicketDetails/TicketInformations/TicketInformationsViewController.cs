/*
 * Backs the information panel for one selected ticket. It keeps the selected ticket model, loads
 * the priority, status, agent and group lists through data sources, and turns user edits of
 * status, priority, agent and customer or supplier into TicketService updates followed by message
 * hub publications. Incoming status and agent messages that name the selected ticket are copied
 * back into the view model selections, so this panel's own publications also return here. Each
 * handler reads the selected ticket once into a local and returns when it is null, so edits have
 * no effect until SetCurrentSelectedTicket has supplied a model.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations
{
    using CreateTicketDialog.UI;
    using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
    using CYLATRO.Wawi.Contracts.Windows.Dialog;
    using Core.Contracts.Customer;
    using Core.Contracts.Domain;
    using Core.Contracts.Shared;
    using Core.Contracts.Vorgangserkennung;
    using Core.Domain.Agent;
    using Core.Domain.Status;
    using Core.Domain.Ticket;
    using CYLATRO.Data.Contracts.Keys.Ticketsystem;
    using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
    using Easy.MessageHub;
    using Events;
    using Kundenverwaltung.Contracts.KundeBearbeiten;
    using CYLATRO.Mvvm.DataSource;
    using CYLATRO.Shared.Extensions;
    using CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;
    using CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenView;
    using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
    using StatusVerwaltung;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using TicketList.Commands;
    using UserManagement.Contracts;

    /// <summary>
    /// Owns its view model, creating it in the constructor, and exposes internal methods the
    /// surrounding ticket detail code uses to select a ticket, refresh selections and change the
    /// agent.
    /// </summary>
    public sealed class TicketInformationsViewController : WawiContentControllerBase<TicketInformationsViewModel>
    {
        /// <summary>
        /// The group loader reads _selectedTicket, so this source is refreshed whenever the
        /// selected ticket changes.
        /// </summary>
        private readonly ObservableDataSource<GruppeViewModel> _multiGruppeViewDatasource;
        private readonly IUserAccountService _userAccountService;
        /// <summary>
        /// Holds the Guids returned by the three Subscribe calls in SubscribeForMessages.
        /// </summary>
        private readonly List<Guid> _messageBusSubscriptions = new List<Guid>();
        private readonly IMessageHub _publisher;
        private readonly ObservableDataSource<TicketPriorityViewModel> _prioritiesDatasource;
        private readonly ObservableDataSource<TicketStatusViewModel> _statusesDatasource;
        /// <summary>
        /// Null while no ticket is selected; readers copy it into a local before the null check and
        /// use only that copy afterwards.
        /// </summary>
        private TicketInformationsModel _selectedTicket;
        private readonly TicketService _ticketService;
        private readonly ObservableDataSource<AssigneeViewModel> _assigneesDatasource;
        private readonly FindCustomerController _findCustomerController;
        private readonly IVorgangserkennungWorker _vorgangserkennungWorker;
        private readonly ICustomerService _customerService;

        public TicketInformationsViewController(
            IDialogWindowService dialogWindowService,
            IUserAccountService userAccountService,
            IMessageHub publisher,
            IVorgangserkennungWorker vorgangserkennungWorker,
            TicketService ticketService,
            IKundeBearbeitenDialogService kundeBearbeitenDialogService,
            ICustomerService customerService)
        {
            _userAccountService = userAccountService;
            _publisher = publisher;
            var infoCommands = new TicketInformationsCommands(new SetCurrentUserAsAgentCommand(this));
            _vorgangserkennungWorker = vorgangserkennungWorker;
            _ticketService = ticketService;
            _customerService = customerService;
            // Each data source gets a loader method of this class; the shown code refreshes them
            // in OnInitializeAsync and, for groups, again in SetCurrentSelectedTicket.
            _assigneesDatasource = new ObservableDataSource<AssigneeViewModel>(GetAssignees);
            _statusesDatasource = new ObservableDataSource<TicketStatusViewModel>(GetStatuses);
            _multiGruppeViewDatasource = new ObservableDataSource<GruppeViewModel>(GetGruppen);
            _prioritiesDatasource = new ObservableDataSource<TicketPriorityViewModel>(GetTicketPriorities);
            var multiGruppeViewModel = new MultiGruppeViewModel(_multiGruppeViewDatasource);
            SubscribeForMessages();
            // SaveCustomerOnChange is handed over as the action to run with the committed customer
            // or supplier, which is how a contact chosen in that control reaches the ticket.
            _findCustomerController = new FindCustomerController(
                dialogWindowService,
                kundeBearbeitenDialogService,
                userAccountService,
                _customerService,
                SaveCustomerOnChange);

            ViewModel = new TicketInformationsViewModel(
                multiGruppeViewModel,
                infoCommands,
                _prioritiesDatasource,
                _statusesDatasource,
                _assigneesDatasource,
                _findCustomerController.ViewModel);

            // The view model only raises these requests; saving and publishing happen in the
            // handlers below.
            ViewModel.TicketStatusChangeRequested += HandleViewModelChangeStatusAsync;
            ViewModel.TicketPriorityChangeRequested += ViewModelOnTicketPriorityChangeRequested;
            ViewModel.TicketAgentChangeRequested += ViewModelOnAgentChangeRequested;
        }
        
        /// <summary>
        /// Raised after a customer or supplier change was saved for the selected ticket, with the
        /// key set and Ticketdetails as origin.
        /// </summary>
        internal event EventHandler<TicketAnsprechpartnerChangedEventArgs> TicketKundeLieferantChanged;

        private void SubscribeForMessages()
        {
            // After the status management is saved, the status list is reloaded so the selector
            // shows the current statuses.
            _messageBusSubscriptions.Add(_publisher.Subscribe<StatusVerwaltungSavedMessage>(
                async r =>
                {
                    await _statusesDatasource.RefreshDataAsync()
                        .ConfigureAwait(true);
                }));

            _messageBusSubscriptions.Add(_publisher.Subscribe<TicketStatusChangedMessage>(OnTicketStatusChanged));
            _messageBusSubscriptions.Add(_publisher.Subscribe<TicketBearbeiterChangedMessage>(OnTicketBearbeiterChanged));
        }

        /// <summary>
        /// Messages for other tickets are ignored. A null new agent clears the selection, and an
        /// agent whose key is not in the loaded list also yields null.
        /// </summary>
        private void OnTicketBearbeiterChanged(TicketBearbeiterChangedMessage obj)
        {
            var currentSelectedTicket = _selectedTicket;

            if (currentSelectedTicket is null
                || obj.TicketKeys is null)
            {
                return;
            }

            if (obj.TicketKeys
                .Any(ticketKeysThatChanged => ticketKeysThatChanged.Equals(currentSelectedTicket.Key)))
            {
                var selectedAgent = obj.NeuerBearbeiter == null
                    ? null
                    : ViewModel.AvailableAgentsDatasource
                        .FirstOrDefault(x => x.Key == obj.NeuerBearbeiter.Key);

                ViewModel.SelectedAgent = selectedAgent;
            }
        }

        /// <summary>
        /// A status key missing from AvailableStatuses leaves SelectedStatus null rather than
        /// keeping the old value.
        /// </summary>
        private void OnTicketStatusChanged(TicketStatusChangedMessage obj)
        {
            var currentSelectedTicket = _selectedTicket;

            if (currentSelectedTicket is null)
            {
                return;
            }

            if (obj.TicketKeys.Any(ticketKeysThatChanged => ticketKeysThatChanged.Equals(currentSelectedTicket.Key)))
            {
                var ticketStatus = ViewModel.AvailableStatuses.FirstOrDefault(x => x.StatusKey == obj.StatusKey);

                ViewModel.SelectedStatus = ticketStatus;
            }
        }

        /// <summary>
        /// Saves the committed customer and supplier keys on the selected ticket, passing null for
        /// whichever is absent, then raises TicketKundeLieferantChanged and pushes the same one-key
        /// set to the Vorgangserkennung worker, in that order.
        /// </summary>
        private void SaveCustomerOnChange(PostCommitActionParameter obj)
        {
            var currentSelectedTicketModel = _selectedTicket;
            if (currentSelectedTicketModel is null)
            {
                return;
            }

            var ticketKeysToUpdate = new HashSet<TicketKey>(1) { currentSelectedTicketModel.Key };
            _ticketService.UpdateTicketKundeAndLieferant(ticketKeysToUpdate, obj.Customer?.KundeKey, obj.Lieferant?.LieferantKey);
            OnTicketKundeLieferantChanged(new TicketAnsprechpartnerChangedEventArgs(ticketKeysToUpdate, TicketAnsprechpartnerChangedEventUrsprung.Ticketdetails));

            _vorgangserkennungWorker.Push(ticketKeysToUpdate);
        }

        private IEnumerable<AssigneeViewModel> GetAssignees()
        {
            // Only agents of the mandant the user is connected to are offered.
            var agents = AgentService.GetAgents(_userAccountService.ConnectedMandantKey);

            return agents.Select(x => new AssigneeViewModel(x));
        }

        /// <summary>
        /// The priority saved is the one currently selected in the view model; the event argument
        /// is not read.
        /// </summary>
        private void ViewModelOnTicketPriorityChangeRequested(object sender, TicketPriority e)
        {
            var ticket = _selectedTicket;
            if (ticket is null)
            {
                return;
            }

            UpdateTicketPriority(ticket, ViewModel.SelectedPriority.Priority);
        }

        private void ViewModelOnAgentChangeRequested(object sender, CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared.User agent)
        {
            var ticket = _selectedTicket;
            if (ticket is null)
            {
                return;
            }

            UpdateToSelectedAgent(ticket, agent);
        }

        /// <summary>
        /// Like the priority handler, the status comes from ViewModel.SelectedStatus, not from the
        /// event argument, and its display value travels along for the published message.
        /// </summary>
        private async void HandleViewModelChangeStatusAsync(object sender, StatusKey e)
        {
            var ticket = _selectedTicket;
            var status = ViewModel.SelectedStatus;

            if (ticket is null || status is null)
            {
                return;
            }

            try
            {
                // The continuation is not bound to the captured context, so the rest of the update
                // may run off the calling thread.
                await UpdateToSelectedStatusAsync(ticket, status.StatusKey, status.DisplayValue)
                    .ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A failed save publishes nothing; the handler has no caller to report to.
            }
        }

        /// <summary>
        /// Every status from StatusService becomes one selectable entry.
        /// </summary>
        private IEnumerable<TicketStatusViewModel> GetStatuses() => StatusService.GetAll()
            .Select(x => new TicketStatusViewModel(x));

        private IEnumerable<TicketPriorityViewModel> GetTicketPriorities()
        {
            // Every value of TicketPriority except NA is offered; an enum holding NA and three
            // other values yields three entries.
            var allPriorities = Enum.GetValues(typeof(TicketPriority))
                .Cast<TicketPriority>()
                .Where(priority => priority != TicketPriority.NA);

            return allPriorities.Select(priority => new TicketPriorityViewModel(priority));
        }

        /// <summary>
        /// All four lists and the base initialization run concurrently, and the returned task
        /// completes only when all of them have finished.
        /// </summary>
        protected override Task OnInitializeAsync()
        {
            return Task.WhenAll(
                _prioritiesDatasource.RefreshDataAsync(),
                _statusesDatasource.RefreshDataAsync(),
                _multiGruppeViewDatasource.RefreshDataAsync(),
                _assigneesDatasource.RefreshDataAsync(),
                base.OnInitializeAsync());
        }

        /// <summary>
        /// Without a selected ticket an empty list is returned, so the group view shows nothing.
        /// </summary>
        private IEnumerable<GruppeViewModel> GetGruppen()
        {
            var ticket = _selectedTicket;
            if (ticket is null)
            {
                return new List<GruppeViewModel>();
            }

            // Each group's Text is passed as both the first and the third constructor argument.
            return ticket.Gruppen.Select(x => new GruppeViewModel(x.Text, x.Farbe, x.Text));
        }

        /// <summary>
        /// Does nothing when no ticket is selected.
        /// </summary>
        internal void RefreshViewModelData()
        {
            var currentSelectedTicketModel = _selectedTicket;
            if (currentSelectedTicketModel is not null)
            {
                RefreshViewModelData(currentSelectedTicketModel);
            }
        }

        /// <summary>
        /// Selections are found by key in the lists loaded by OnInitializeAsync; a key not present
        /// there sets that selection to null.
        /// </summary>
        internal void RefreshViewModelData(TicketInformationsModel currentSelectedTicket)
        {
            CodeGuard.ArgumentNotNull(currentSelectedTicket, nameof(currentSelectedTicket));

            ViewModel.SelectedAgent = currentSelectedTicket.HatBearbeiter
                ? ViewModel.AvailableAgentsDatasource.FirstOrDefault(x => x.Key == currentSelectedTicket.Bearbeiter.Key)
                : null;

            ViewModel.SelectedPriority =
                ViewModel.AvailablePriorities.FirstOrDefault(x => x.Priority == currentSelectedTicket.Prioritaet);

            ViewModel.SelectedStatus =
                ViewModel.AvailableStatuses.FirstOrDefault(x =>
                    Equals(currentSelectedTicket.StatusKey, x.StatusKey));

            // A customer takes precedence over a supplier; only one of them is shown as the
            // contact.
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
                // With neither customer nor supplier, the reply address comes from the sender of
                // the newest message; without messages the address is null.
                _findCustomerController.SetResponseChannelAddress(currentSelectedTicket.Nachrichten
                    .OrderByDescending(x => x.Erstelldatum).FirstOrDefault()?.AbsenderMailAdresse);
            }
        }

        /// <summary>
        /// If the current user has no agent record for the connected mandant, nothing changes.
        /// </summary>
        internal void SetCurrentUserAsAgentForCurrentSelectedTicket()
        {
            var currentWawiUserAsAgent = AgentService.GetAgent(_userAccountService.CurrentUser.BenutzerKey, _userAccountService.ConnectedMandantKey);

            if (currentWawiUserAsAgent is null)
            {
                return;
            }
            
            SetAgentForCurrentSelectedTicket(currentWawiUserAsAgent);
        }

        /// <summary>
        /// Unlike UpdateToSelectedAgent, this skips saving and publishing when the user is already
        /// the selected agent, so pressing the command twice sends one message.
        /// </summary>
        private void SetAgentForCurrentSelectedTicket(CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared.User user)
        {
            var currentSelectedTicket = _selectedTicket;
            if (currentSelectedTicket is null)
            {
                return;
            }

            var selectedAgent = ViewModel.SelectedAgent;
            if (selectedAgent is not null && selectedAgent.Key.Equals(user.Key))
            {
                return;
            }
            
            var ticketKeysToUpdate = new HashSet<TicketKey>(1) { currentSelectedTicket.Key };
            _ticketService.UpdateTicketBearbeiter(ticketKeysToUpdate, user.Key);

            _publisher.Publish(new TicketBearbeiterChangedMessage(ticketKeysToUpdate, user));
        }

        /// <summary>
        /// No null check here; callers must pass a ticket, as the priority handler does after its
        /// own check.
        /// </summary>
        internal void UpdateTicketPriority(TicketInformationsModel ticket, TicketPriority priority)
        {
            var updatedPriority = priority;

            var ticketKeysToUpdate = new HashSet<TicketKey>(1) { ticket.Key };
            _ticketService.UpdateTicketPriority(ticketKeysToUpdate, updatedPriority);

            _publisher.Publish(new TicketPriorityChangedMessage(ticketKeysToUpdate, updatedPriority));
        }

        private void UpdateToSelectedAgent(
            TicketInformationsModel ticket,
            CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared.User agentModel)
        {
            var ticketKeysToUpdate = new HashSet<TicketKey>(1) { ticket.Key };
            // A null agent clears the assignment; the message then carries null, and the agent
            // handler here clears the selection.
            _ticketService.UpdateTicketBearbeiter(ticketKeysToUpdate, agentModel?.Key);

            _publisher.Publish(new TicketBearbeiterChangedMessage(ticketKeysToUpdate, agentModel));
        }

        /// <summary>
        /// The save is awaited before the message is published, so subscribers only hear about a
        /// status that was stored; if the save throws, nothing is published.
        /// </summary>
        internal async Task UpdateToSelectedStatusAsync(TicketInformationsModel ticket, StatusKey statusKey,
            string statusName)
        {
            var ticketKeysToUpdate = new HashSet<TicketKey>(1) { ticket.Key };
            await _ticketService.UpdateTicketStatusAsync(ticketKeysToUpdate, statusKey)
                .ConfigureAwait(false);

            _publisher.Publish(new TicketStatusChangedMessage(ticketKeysToUpdate, statusKey, statusName));
        }

        /// <summary>
        /// Only the groups are reloaded here; agent, priority, status and contact selections follow
        /// only when RefreshViewModelData is called.
        /// </summary>
        internal void SetCurrentSelectedTicket(TicketInformationsModel ticket)
        {
            _selectedTicket = ticket;
            _multiGruppeViewDatasource.RefreshData();
        }

        /// <summary>
        /// Clearing the selection also empties the group list through GetGruppen.
        /// </summary>
        internal void SetCurrentSelectedTicketNull()
        {
            SetCurrentSelectedTicket(null);
        }

        /// <summary>
        /// Shows the contact in the find-customer control only; nothing is saved here.
        /// </summary>
        internal void SetCustomer(IKontaktModel customerModel)
        {
            _findCustomerController.SetContact(customerModel);
        }

        /// <summary>
        /// Changes only the displayed selection without saving; a null agent or a key not in the
        /// loaded list clears it.
        /// </summary>
        internal void UpdateBearbeiterOnSelectedTickets(CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared.User agentModel)
        {
            ViewModel.SelectedAgent = ViewModel.AvailableAgentsDatasource.FirstOrDefault(availableAgent =>
                availableAgent.Key == agentModel?.Key);
        }

        /// <summary>
        /// The null-conditional call skips raising when no handler is attached.
        /// </summary>
        private void OnTicketKundeLieferantChanged(TicketAnsprechpartnerChangedEventArgs e)
        {
            TicketKundeLieferantChanged?.Invoke(this, e);
        }
    }
}
