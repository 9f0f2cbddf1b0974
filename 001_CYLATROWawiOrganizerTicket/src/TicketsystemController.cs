/*
 * Runs the ticket system screen. It builds or receives child controllers for the ticket list, the
 * filter bar, the filtering container with its Gruppen tree and paperbin, the input channels, and
 * the single- and multiple-ticket details views. It wires their events and the message-hub
 * subscriptions so that most changes end in SetUiStateAsync. That method asks UiStateFactory which
 * refresh steps a use case needs and runs them in a fixed order. Start-up waits for a license and
 * permission check, and a lock makes the schedulers, workers, input channels and session lock
 * start only once. A 30-second timer and a manual refresh command reload the view, and OnClosing
 * saves the filter state before closing the children and removing every subscription.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Easy.MessageHub;
using cylatroErrorHandling;
using cylatroCore.Classes.Encryption.Exceptions;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Keys;
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Extensions;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.CoreConnector.Contracts.Shared;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.AppState;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.KundeBearbeiten;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
using CYLATRO.Wawi.Organizer.Ticket.FilteringContainer;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Services.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Services.PasswordMigration;
using CYLATRO.Wawi.Organizer.Ticket.TicketList;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.FilterView;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected;
using CYLATRO.Wawi.Organizer.Ticket.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Contracts.Licence;
using CYLATRO.Wawi.Organizer.Ticket.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.ApplicationServices;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.MultiWawiSynchronization;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Style.Controls.Markdown;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    public sealed partial class TicketsystemController : NavigationFriendlyControllerBase<TicketsystemViewModel>
    {
        private readonly CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListController _ticketlistController;
        private readonly FilteringContainerController _filteringContainerController;
        private readonly InputChannelController _inputChannelController;
        private readonly InputChannelList _inputChannelList;
        private readonly IMessageHub _publisher;
        private readonly IKundeBearbeitenDialogService _kundeBearbeitenDialogService;
        private readonly SingleTicketSelectedController _singleTicketSelectedController;
        private readonly TicketListFilterController _ticketListFilterController;
        /// <summary>
        /// Ids returned by each message-hub Subscribe call, kept so OnClosing can pass every one to
        /// Unsubscribe and then clear the list.
        /// </summary>
        private readonly List<Guid> _messageBusSubscriptions = new List<Guid>();

        /// <summary>
        /// Keys of the tickets shown in the details area. The set is replaced, not changed in
        /// place, by UpdateTicketDetailsAsync and SetNoTicketSelected. A count of exactly one means
        /// single-ticket details, and several handlers compare changed keys against its Single()
        /// element.
        /// </summary>
        private ISet<TicketKey> _selectedTicketKeysForDetails = new HashSet<TicketKey>();
        private readonly TicketService _ticketService;
        private readonly ITicketsystemApplicationService _ticketsystemService;
        /// <summary>
        /// Manual input-channel refresh command handed to the ticket list. It can run only while
        /// IsInputChannelRefreshRunning is false, and the collection started, ended and failed
        /// handlers raise its CanExecuteChanged on the UI thread.
        /// </summary>
        private readonly AsyncCommand _forceInputChannelRefreshCommand;
        private readonly IMessageWindowService _messageWindowService;
        private readonly IProcessLocker _processLocker;
        private readonly IVorgangserkennungWorker _vorgangerkennungWorker;
        private readonly IVorgangserkennungScheduler _vorgangserkennungScheduler;
        private readonly IAnsprechpartnererkennungScheduler _ansprechpartnererkennungScheduler;
        private readonly IAnsprechpartnererkennungWorker _ansprechpartnererkennungWorker;
        private readonly User _currentUser;
        private readonly MultipleTicketsSelectedViewController _multipleTicketsSelectedViewController;
        /// <summary>
        /// Set inside _wasInitializedLock by InitializeInternalAsync. It is volatile because
        /// HandleTicketEnabledStateRefreshRequestedAsync reads it without the lock as a cheap early
        /// exit.
        /// </summary>
        private volatile bool _wasInitialized;
        /// <summary>
        /// Makes the license error appear once per controller. On a later failed check the message
        /// is skipped, and because CanUseTicketsystem is false the enable branch does nothing
        /// either.
        /// </summary>
        private bool _invalidLicenseErrorMessageBoxWasShown;
        private readonly IAppStateManager _appStateManager;
        private readonly ISettingsRepository _settingsRepository;
        private readonly IAnhangWhitelistAggregate _anhangWhitelistAggregate;
        private readonly IAnhangWhitelistService _anhangWhitelistService;
        /// <summary>
        /// Lock object that makes the check-and-set of _wasInitialized a single step for callers
        /// that race.
        /// </summary>
        private readonly object _wasInitializedLock = new object();
        private readonly IServicedeskQuickFilterService _servicedeskQuickFilterService;

        /// <summary>
        /// Periodic refresh timer whose callback runs on a thread-pool thread.
        /// InputChannelRefreshAsync pauses it and restarts it, and OnClosing disposes it.
        /// </summary>
        private readonly Timer _uiRefreshTimer;
        private readonly TimeSpan _uiRefreshTimerPeriod;
        private readonly ICustomerService _customerService;
        private readonly MaintenanceService _maintenanceService;
        /// <summary>
        /// 5 seconds, which is 5000 milliseconds. InitializeInternalAsync converts it to int for
        /// both scheduler Start calls.
        /// </summary>
        private readonly double _schedulerIntervalMilliseconds = TimeSpan.FromSeconds(5).TotalMilliseconds;
        /// <summary>
        /// Set when maintenance throws ValidateAdminException during initialization, and read in
        /// OnContentRendered to show the mailbox-password migration message.
        /// </summary>
        private bool _adminExceptionHasBeenThrown;

        public TicketsystemController(
            IDialogWindowService dialogWindowService,
            IMessageWindowService messageWindowService,
            IUserAccountService userAccountService,
            IMessageHub publisher,
            IWorkflowDispatcherCoreConnector workflowDispatcherCoreConnector,
            IRespondToMultipleTicketsUiService respondToMultipleTicketsUiService,
            IListViewController<TicketlisteEntity> ticketHeaderListViewController,
            ITicketlisteModel ticketlisteModel,
            IKundeBearbeitenDialogService kundeBearbeitenDialogService,
            ICreateTicketsFromMailsService createTicketsFromMailsService,
            ITicketsystemApplicationService ticketsystemService,
            CreateOrEditTicketDialogService createOrEditTicketDialogService,
            ITicketsystemRuntimeManager ticketsystemRuntimeManager,
            IVorgangserkennungWorker vorgangerkennungWorker,
            IVorgangserkennungScheduler vorgangserkennungScheduler,
            IAnsprechpartnererkennungScheduler ansprechpartnererkennungScheduler,
            IAnsprechpartnererkennungWorker ansprechpartnererkennungWorker,
            TicketService ticketservice,
            EnsureOutputChannelExistsService ensureOutputChannelExistsService,
            IAnhangWhitelistAggregate anhangWhitelistAggregate,
            IAnhangWhitelistService anhangWhitelistService,
            FilteringContainerController filteringContainerController,
            MultipleTicketsSelectedViewController multipleTicketsSelectedViewController,
            SingleTicketSelectedController singleTicketSelectedController,
            IAppStateManager appStateManager,
            ISettingsRepository settingsRepository,
            IDeleteTicketsService deleteTicketsService,
            ITicketPaperbinService ticketPaperbinService,
            IServicedeskQuickFilterService servicedeskQuickFilterService,
            ICustomerService customerService,
            IMultiWawiSynchronizationService multiWawiSynchronizationService,
            MaintenanceService maintenanceService)
        {
            _messageWindowService = messageWindowService;
            _publisher = publisher;
            _kundeBearbeitenDialogService = kundeBearbeitenDialogService;
            _ticketService = ticketservice;
            _anhangWhitelistAggregate = anhangWhitelistAggregate;
            _anhangWhitelistService = anhangWhitelistService;
            _appStateManager = appStateManager;
            _settingsRepository = settingsRepository;
            _servicedeskQuickFilterService = servicedeskQuickFilterService;
            _customerService = customerService;
            _maintenanceService = maintenanceService;

            _ticketsystemService = ticketsystemService;
            _vorgangerkennungWorker = vorgangerkennungWorker;
            _vorgangserkennungScheduler = vorgangserkennungScheduler;
            _ansprechpartnererkennungScheduler = ansprechpartnererkennungScheduler;
            _ansprechpartnererkennungWorker = ansprechpartnererkennungWorker;
            // The process locker comes from the multi-Wawi synchronization service. Its activate
            // and deactivate events start and stop the input-channel timers for this instance.
            _processLocker = multiWawiSynchronizationService.CreateProcessLocker();
            // Removing each handler before adding it keeps it attached only once on this locker
            // instance.
            _processLocker.SessionLockActivated -= HandleSessionLockActivatedAsync;
            _processLocker.SessionLockActivated += HandleSessionLockActivatedAsync;
            _processLocker.SessionLockDeactivated -= HandleSessionLockDeactivated;
            _processLocker.SessionLockDeactivated += HandleSessionLockDeactivated;

            // The cancellation token is ignored. CanExecute calls IsInputChannelRefreshRunning,
            // which tolerates _inputChannelController still being unassigned here.
            _forceInputChannelRefreshCommand = new AsyncCommand(
                token => InputChannelRefreshAsync(),
                () => !IsInputChannelRefreshRunning());
            _inputChannelList = new InputChannelList(createTicketsFromMailsService, ticketservice);

            // Snapshot of the current user's key and display name. It is used when marking tickets
            // seen or unseen, for saving and loading filter settings, and for input-channel sync.
            _currentUser = new User(userAccountService.CurrentUser.BenutzerKey, userAccountService.CurrentUser.UserDisplayName);
            _inputChannelController = new InputChannelController(ticketsystemRuntimeManager, _ansprechpartnererkennungWorker, _publisher, userAccountService, _ticketService, _anhangWhitelistAggregate);
            _filteringContainerController = filteringContainerController;
            // The filtering container is injected, so only its events are attached here. Filter
            // and paperbin changes flow back through OnFiltersChanged and
            // OnPaperbinSelectionChanged.
            _filteringContainerController.FiltersChanged += OnFiltersChanged;
            _filteringContainerController.PaperbinSelectionChanged += OnPaperbinSelectionChanged;
            _ticketListFilterController = new TicketListFilterController(publisher);
            AddChildControllers(_ticketListFilterController);

            _singleTicketSelectedController = singleTicketSelectedController;

            // The details controller reports agent changes, customer or supplier assignment and
            // answered tickets, and each one is turned into a UI-state update.
            _singleTicketSelectedController.BearbeiterChanged += OnBearbeiterChanged;
            _singleTicketSelectedController.TicketKundeLieferantChanged += OnTicketKundeLieferantChanged;
            _singleTicketSelectedController.TicketAnswered += OnTicketAnswered;
            _multipleTicketsSelectedViewController = multipleTicketsSelectedViewController;

            // The list controller is created here rather than injected. The read and unread
            // commands receive this controller so they can call SetTicketsToReadAsync and
            // SetTicketsToUnreadAsync.
            _ticketlistController = new TicketListController(
                respondToMultipleTicketsUiService,
                publisher,
                workflowDispatcherCoreConnector,
                userAccountService,
                ticketHeaderListViewController,
                dialogWindowService,
                ticketlisteModel,
                new SetTicketToReadCommand(this),
                new SetTicketToUnreadCommand(this, false),
                _forceInputChannelRefreshCommand,
                new TicketListCommands(createOrEditTicketDialogService, userAccountService),
                ticketservice,
                messageWindowService,
                vorgangerkennungWorker,
                ensureOutputChannelExistsService,
                createOrEditTicketDialogService,
                deleteTicketsService,
                ticketPaperbinService,
                customerService);
            // Both the list and the details controller raise TicketKundeLieferantChanged to the
            // same handler, which tells them apart by the event's Ursprung.
            _ticketlistController.TicketKundeLieferantChanged += OnTicketKundeLieferantChanged;
            _ticketlistController.TicketSelectionChanged += OnTicketSelectionChanged;



            // The screen's view model is built from the child view models that already exist, so
            // this must come after the list, filter and filtering-container controllers are set
            // up.
            ViewModel = new TicketsystemViewModel(
                _ticketlistController.ViewModel,
                _ticketListFilterController.ViewModel,
                _filteringContainerController.ViewModel)
            {
                OpenStatusverwaltungCommand = new OpenStatusverwaltungCommand(this),
                OpenSignaturverwaltungCommand = new OpenSignaturverwaltungCommand(this),
                OpenGruppensichtbarkeitenVerwaltungCommand = new OpenGruppensichtbarkeitenVerwaltungCommand(this),
                OpenPostfachVerwaltungCommand = new DelegateCommand(OpenPostfachVerwaltung),
                OpenAnhangWhitelistCommand = new DelegateCommand(OpenAnhangWhitelist),
            };
            // Exceptions thrown inside any message-hub handler go to HandleMessageBusError, which
            // forwards them to the shared ExceptionHandler.
            publisher.RegisterGlobalErrorHandler(HandleMessageBusError);
            // The application service can ask for a ticket to be selected or for the enabled state
            // to be checked again, for example once a license becomes valid.
            _ticketsystemService.TicketSelectionRequested += HandleTicketSelectionRequested;
            _ticketsystemService.TicketEnabledStateRefreshRequested += HandleTicketEnabledStateRefreshRequested;

            _kundeBearbeitenDialogService.KundeEdited += HandleKundeBearbeitenDialogServiceOnKundeEdited;

            // Hub subscriptions are registered in the constructor, so messages can arrive before
            // initialization has finished.
            RegisterMessagebusMessages();
            AddChildControllers(
                _ticketListFilterController,
                _filteringContainerController,
                _inputChannelController,
                _multipleTicketsSelectedViewController,
                _singleTicketSelectedController,
                _ticketlistController);

            // The period is 30 seconds, and because the due time is the same value, the first
            // callback comes 30 seconds after construction.
            _uiRefreshTimerPeriod = TimeSpan.FromSeconds(30);
            // The state argument is ignored, and the callback starts the async void wrapper
            // without waiting for it.
            _uiRefreshTimer = new Timer(x => RefreshViewTimerCallbackForTimerAsync(), null, _uiRefreshTimerPeriod, _uiRefreshTimerPeriod);
        }

        /// <summary>
        /// Marks as seen, for the current user, only the entities that still have unseen changes.
        /// For example, with three entities of which one has unseen changes, one TicketToMarkSeen
        /// is sent. The unread counts are then updated using all three entities that were passed
        /// in. If nothing changed, no service call, list refresh or count update happens.
        /// </summary>
        public async Task SetTicketsToReadAsync(IList<TicketlisteEntity> ticketEntities)
        {
            var ticketsToSetToRead = new List<TicketlisteEntity>();
            var anyChanges = false;
            foreach (var ticket in ticketEntities)
            {
                if (!ticket.HasUnseenChanges)
                {
                    continue; // nothing to do
                }

                // The entity is marked seen before the service call is awaited, so the forced
                // refresh below shows the new state.
                ticket.MarkSeen();
                ticketsToSetToRead.Add(ticket);
                anyChanges = true;
            }

            if (anyChanges)
            {
                await _ticketService
                    .MarkTicketsAsSeenAsync(
                        ticketsToSetToRead.Select(x => new TicketToMarkSeen(new TicketKey(x.TicketKey), null, null, null)).ToList(),
                        new List<BenutzerKey>
                        {
                            _currentUser.Key
                        })
                    .ConfigureAwait(false);
                // Redraws the visible rows so the changed read state shows without reloading the
                // list.
                _ticketlistController.ForceRefreshVisibleData();
                await _filteringContainerController.UpdateUnreadTicketsCountForChangedTicketGruppenAsync(ticketEntities).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// An async void event handler. It waits for the input-channel controller to react to this
        /// instance gaining the session lock for the current user, and only then passes the lock
        /// details to the ticket list.
        /// </summary>
        private async void HandleSessionLockActivatedAsync(object sender, ActiveSessionLockEventArgs e)
        {
            await _inputChannelController.HandleSessionLockActivatedAsync(_currentUser).ConfigureAwait(false);
            SetSessionLockInfo(e.ActiveSessionLock);
        }

        /// <summary>
        /// Losing the session lock stops the input-channel timers synchronously before the list's
        /// lock information is updated.
        /// </summary>
        private void HandleSessionLockDeactivated(object sender, ActiveSessionLockEventArgs e)
        {
            _inputChannelController.StopTimersForInputChannels();
            SetSessionLockInfo(e.ActiveSessionLock);
        }

        /// <summary>
        /// Lets the Timer callback, which returns void, start the async view refresh.
        /// </summary>
        private async void RefreshViewTimerCallbackForTimerAsync()
        {
            await RefreshViewAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Records the selected ticket's message count, reloads all data, and compares the count
        /// again afterwards. For example, if the count goes from 4 to 5, an AddMessageToTicket
        /// update runs for that ticket. If the selection is gone after the reload, that step is
        /// skipped. The Gruppen tree is refreshed last in every case.
        /// </summary>
        private async Task RefreshViewAsync()
        {
            var currentlySelectedTicket = _ticketlistController.GetSelectedTicket();
            var checkForAddedMessages = null != currentlySelectedTicket;
            var messageCountBefore = 0;
            if (checkForAddedMessages)
            {
                messageCountBefore = currentlySelectedTicket.MessageCount;
            }

            await SetUiStateAsync(UseCaseInformation.CreateUseCaseInformation(UiUseCase.RefreshAllData))
                .ConfigureAwait(false);
            if (checkForAddedMessages)
            {
                // The selection is read again because the reload can replace or drop the selected
                // entity.
                var selectedTicketAfterRefresh = _ticketlistController.GetSelectedTicket();
                if (selectedTicketAfterRefresh != null)
                {
                    if (messageCountBefore != selectedTicketAfterRefresh.MessageCount)
                    {
                        await SetUiStateAsync(
                                UseCaseInformation.CreateUseCaseInformation(
                                    UiUseCase.AddMessageToTicket,
                                    new HashSet<TicketKey>
                                    {
                                        new TicketKey(selectedTicketAfterRefresh.TicketKey)
                                    }))
                            .ConfigureAwait(false);
                    }
                }
            }

            await RefreshGruppenAsync()
                .ConfigureAwait(false);
        }

        private void SetSessionLockInfo(IActiveSessionLock activeSessionLock)
        {
            _ticketlistController.SetSessionLockInfo(activeSessionLock);
        }

        /// <summary>
        /// Maps the event origin to the matching use case, and any other origin throws
        /// NotSupportedException. The returned task is started but not awaited, so the handler
        /// returns before the UI state is applied.
        /// </summary>
        private void OnTicketKundeLieferantChanged(object sender, TicketAnsprechpartnerChangedEventArgs e)
        {
            if (e.Ursprung == TicketAnsprechpartnerChangedEventUrsprung.Kontextmenue)
            {
                SetUiStateAsync(UseCaseInformation.CreateUseCaseInformation(UiUseCase.KundeLieferantInKontextmenueGesetzt, e.TicketKeys)).ConfigureAwait(false);
            }
            else if (e.Ursprung == TicketAnsprechpartnerChangedEventUrsprung.Ticketdetails)
            {
                SetUiStateAsync(UseCaseInformation.CreateUseCaseInformation(UiUseCase.KundeLieferantInTicketdetailsGesetzt, e.TicketKeys)).ConfigureAwait(false);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        private void OnTicketAnswered(object sender, TicketAnsweredEventArgs eventArgs)
        {
            // Passes the answered tickets themselves as well as their keys, so the list can update
            // those entries in place. SyncContentsToDraft decides whether drafts are synchronized
            // when the details reload.
            HandleTicketsChangedAsync(
                    eventArgs.Tickets.Select(ticketForUi => ticketForUi.Key).ToHashSet(),
                    UiUseCase.RespondToTicket,
                    eventArgs.SyncContentsToDraft,
                    eventArgs.Tickets)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Stores the paperbin flag on the filtering container and starts the matching use case
        /// without awaiting it. After that, the list, filter bar and details controllers are each
        /// told the new paperbin state.
        /// </summary>
        private void OnPaperbinSelectionChanged(object sender, Events.PaperbinSelectionChangedEventArgs e)
        {
            if (e.SelectedPaperbinState)
            {
                _filteringContainerController.IsPaperbinActive = true;
                SetUiStateAsync(UseCaseInformation.CreateUseCaseInformation(UiUseCase.SelectPaperbin)).ConfigureAwait(false);
            }
            else
            {
                _filteringContainerController.IsPaperbinActive = false;
                SetUiStateAsync(UseCaseInformation.CreateUseCaseInformation(UiUseCase.DeselectPaperbin)).ConfigureAwait(false);
            }

            _ticketlistController.HandlePaperbinSelectionChanged(e.SelectedPaperbinState);
            _ticketListFilterController.HandlerPaperbinSelectionChanged(e.SelectedPaperbinState);
            _singleTicketSelectedController.HandlePaperbinSelectionChanged(e.SelectedPaperbinState);
        }

        private void OnFiltersChanged(object sender, Events.TicketListFilterChangedEventArgs e)
        {
            // The filter bar and the list receive the new selection first. A non-null Filter means
            // a user-defined filter was chosen, which leads to SelectFilter. Otherwise the use
            // case is FilterTickets.
            _ticketListFilterController.HandleTicketListFilterChanged(e);

            _ticketlistController.HandleSelectedGruppenChanged(e.Gruppen);

            if (e.Filter != null)
            {
                SetUiStateAsync(UseCaseInformation.CreateUseCaseInformation(UiUseCase.SelectFilter)).ConfigureAwait(false);
            }
            else
            {
                SetUiStateAsync(UseCaseInformation.CreateUseCaseInformation(UiUseCase.FilterTickets)).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// An empty selection clears the details right away. Otherwise the async selection handling
        /// is started without awaiting and receives the current details keys, so a single ticket
        /// that is already shown can be skipped.
        /// </summary>
        private void OnTicketSelectionChanged(object sender, TicketSelectionChangedEventArgs args)
        {
            if (args.TicketKeys.IsEmpty())
            {
                SetNoTicketSelected();
            }
            else
            {
                HandleOneOrMoreTicketsSelectedAsync(
                        args.TicketKeys,
                        _selectedTicketKeysForDetails,
                        _ticketService,
                        _singleTicketSelectedController)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Every subscription id is added to _messageBusSubscriptions so that OnClosing can remove
        /// it. A new subscription that is not added there stays registered after closing.
        /// </summary>
        private void RegisterMessagebusMessages()
        {
            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    (InputChannelCollectingStarted obj)
                        => HandleInputChannelCollectionStarted(obj)));
            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    (InputChannelCollectingFailed obj)
                        => HandleInputChannelCollectionFailed(obj)));
            // The async lambda awaits the handler, so the hub's error handler can see exceptions
            // thrown after the first await.
            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    async (InputChannelCollectingEnded obj)
                        => await HandleInputChannelCollectionEndedAsync(obj).ConfigureAwait(false)));
            // After Gruppen visibilities are saved, only the Gruppen tree is reloaded, not the
            // ticket list directly.
            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    async (GruppensichtbarkeitenVerwaltungGespeichertMessage msg)
                        => await RefreshGruppenAsync().ConfigureAwait(false)));
            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    async (SignaturVerwaltungGespeichertMessage msg)
                        => await _singleTicketSelectedController.ForceRefreshSignaturenAsync().ConfigureAwait(false)));
            // Saving the mailbox settings reloads the input channels and then the signatures, in
            // that order.
            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    async (PostfachverwaltungGespeichertMessage args)
                    => await OnPostfachverwaltungGespeichertAsync().ConfigureAwait(false)));
            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    async (TicketCreatedFromRetoureMessage msg)
                        => await HandleTicketsCreatedAsync(UiUseCase.CreateTicketFromRetoure).ConfigureAwait(false)));

            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    async (TicketCreatedThroughDialogMessage msg)
                        => await HandleTicketsCreatedAsync(UiUseCase.CreateTicketThroughDialog).ConfigureAwait(false)));
            // Only the key of the edited ticket is taken from the change set, and the details are
            // reloaded through the EditTicketThroughDialog use case.
            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    async (TicketEditedThroughDialogMessage msg)
                        => await HandleTicketEditedThroughDialogAsync(msg.TicketChangeSet.Key, UiUseCase.EditTicketThroughDialog).ConfigureAwait(false)));
            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    async (TicketsDeletedMessage msg)
                        => await SetUiStateAsync(UseCaseInformation.CreateUseCaseInformation(UiUseCase.DeleteTicket)).ConfigureAwait(false)));
            // The RestoreSelection flag from the message is passed on, so the use case can decide
            // whether to keep the selection after the list reloads.
            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    async (TicketGruppenChangedMessage msg)
                        => await SetUiStateAsync(UseCaseInformation.CreateUseCaseInformationForChangeGruppeOnTicket(msg.RestoreSelection)).ConfigureAwait(false)));
            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    async (TicketsMergedMessage msg)
                        => await SetUiStateAsync(UseCaseInformation.CreateUseCaseInformation(UiUseCase.MergeTicket)).ConfigureAwait(false)));
            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    async (TicketRestoredMessage msg)
                        => await SetUiStateAsync(UseCaseInformation.CreateUseCaseInformation(UiUseCase.RestoreTicket)).ConfigureAwait(false)));
            // The unseen-changes counts of the affected Gruppen are updated before the list
            // reload, so both reflect the move.
            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    async (MovedTicketIntoPaperbinMessage msg) =>
                    {
                        await _filteringContainerController.UpdateGruppenUnseenChangesCountForChangedTicketsAsync(msg.TicketMovedToPaperbin).ConfigureAwait(false);
                        await SetUiStateAsync(UseCaseInformation.CreateUseCaseInformation(UiUseCase.MoveTicketToPaperbin)).ConfigureAwait(false);
                    }));

            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    async (TicketListFilterStringChangedMessage msg) =>
                    {
                        // When the paperbin is not active and a user-defined filter is selected, a
                        // changed search text first clears the user filter selection, and then
                        // FilterTickets runs.
                        if (_filteringContainerController.IsPaperbinActive == false && _filteringContainerController.AnyFilterSelected())
                        {
                            _filteringContainerController.UnselectAllUserFiltersOnFilterSynchronization();
                        }

                        await SetUiStateAsync(UseCaseInformation.CreateUseCaseInformation(UiUseCase.FilterTickets)).ConfigureAwait(false);
                    }));

            // A sorting change reuses the FilterTickets use case, because the list reload reads
            // its sorting from the filter bar's view model.
            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    async (TicketListSortingInformationsChangedMessage msg)
                        => await SetUiStateAsync(UseCaseInformation.CreateUseCaseInformation(UiUseCase.FilterTickets)).ConfigureAwait(false)));

            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    async (TicketListQuickFilterChangedMessage msg)
                        => await SetUiStateAsync(UseCaseInformation.CreateUseCaseInformation(UiUseCase.SelectQuickFilter)).ConfigureAwait(false)));

            // Runs on the UI thread and passes whether the user is currently working on the
            // ticket, so the use case can take an open draft into account.
            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    async (ShowEmbeddedImagesChangedForTicketMessage msg)
                        => await
                            ExecuteAction.OnUIThreadAsync(async () =>
                            {
                                await SetUiStateAsync(
                                        UseCaseInformation.CreateUseCaseInformationForShowEmbeddedImagesChanged(
                                            UiUseCase.ChangeShowEmbeddedImages,
                                            new HashSet<TicketKey>
                                            {
                                                msg.TicketKey
                                            },
                                            _singleTicketSelectedController.IsUserCurrentlyWorkingOnTicket()))
                                    .ConfigureAwait(false);
                            })));

            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    async (TicketsChangedCompletelyMessage msg) =>
                    {
                        // Tickets changed by the mail crawler go through their own use case, which
                        // carries no draft flag.
                        await HandleTicketsChangedDueToMailCrawlerAsync(
                                new HashSet<TicketKey>(msg.Tickets.Select(ticket => ticket.Key)))
                            .ConfigureAwait(false);
                    }));

            _messageBusSubscriptions.Add(
                _publisher.Subscribe(
                    async (TicketMessagesChangedMessage msg) =>
                    {
                        // Message changes from other sources reload with createDraft set to true.
                        await HandleTicketsChangedAsync(
                                new HashSet<TicketKey>(msg.Tickets.Select(ticket => ticket.Key)),
                                UiUseCase.ChangeTicketMessage,
                                true)
                            .ConfigureAwait(false);
                    }));


            _messageBusSubscriptions.Add(
                _publisher.Subscribe<ChangedAlterVonAbzurufendenEmailsMessage>(HandleChangedAlterVonAbzurufendenEmailsMessage));

            // ToHashSet copies the details keys when the message arrives, so a later replacement
            // of _selectedTicketKeysForDetails does not change what is checked.
            _messageBusSubscriptions.Add(
                _publisher.Subscribe(async (VorgaengeErkanntMessage msg) => await HandleVorgaengeErkanntAsync(_selectedTicketKeysForDetails.ToHashSet(), msg).ConfigureAwait(false)));
        }

        /// <summary>
        /// For each IMAP input channel whose AssociatedPostfachKey appears in the message, the
        /// newest unique id is reset. Channels of other kinds are skipped by OfType.
        /// </summary>
        private void HandleChangedAlterVonAbzurufendenEmailsMessage(ChangedAlterVonAbzurufendenEmailsMessage msg)
        {
            foreach (var inputChannel in _inputChannelList.Where(inputChannel => msg.EingangskanalKeys.Contains(inputChannel.AssociatedPostfachKey)).OfType<ImapInputChannel>())
            {
                inputChannel.ResetNeuesteUniqueId();
            }
        }

        private async Task OnPostfachverwaltungGespeichertAsync()
        {
            await HandleInputChannelRefreshRequestedAsync().ConfigureAwait(false);
            await _singleTicketSelectedController.ForceRefreshSignaturenAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Acts only when exactly one ticket is in the details. If the updated messages belong to
        /// it and it is still visible in the list, selection handling runs again. An empty
        /// current-keys set is passed so the same-ticket early return in
        /// HandleOneOrMoreTicketsSelectedAsync does not skip the reload.
        /// </summary>
        private async Task HandleVorgaengeErkanntAsync(ISet<TicketKey> selectedTicketsForDetails, VorgaengeErkanntMessage obj)
        {
            if (selectedTicketsForDetails.IsNullOrEmpty() || selectedTicketsForDetails.Count > 1)
            {
                return;
            }

            if (_singleTicketSelectedController.IsMessagePartOfCurrentTicket(obj.UpdatedMessages))
            {
                var item = _ticketlistController.GetVisibleTicketItem(selectedTicketsForDetails.Single());
                if (item is null)
                {
                    return;
                }

                await HandleOneOrMoreTicketsSelectedAsync(new HashSet<TicketlisteEntity> { item }, new HashSet<TicketKey>(), _ticketService, _singleTicketSelectedController).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Checks which selected tickets still exist in the database, removes the deleted ones from
        /// the list and reports them, and returns if none are left. It also returns if the one
        /// existing ticket is the one already shown. Otherwise it runs SelectTicketsInUi with the
        /// existing keys and then shows the customer in the widget.
        /// </summary>
        private async Task HandleOneOrMoreTicketsSelectedAsync(ISet<TicketlisteEntity> selectedItems, ISet<TicketKey> selectedTicketKeysForDetails, TicketService ticketService, SingleTicketSelectedController singleTicketSelectedController)
        {
            CodeGuard.ArgumentNotNull(selectedItems, nameof(selectedItems));
            CodeGuard.ArgumentNotNull(selectedTicketKeysForDetails, nameof(selectedTicketKeysForDetails));
            CodeGuard.ArgumentNotNull(ticketService, nameof(ticketService));
            CodeGuard.ArgumentNotNull(singleTicketSelectedController, nameof(singleTicketSelectedController));

            // A customer key is used only when exactly one item is selected and it has a
            // CustomerKey. For two selected tickets the empty KundeKey is used even if both have
            // customers.
            var kundeKey = selectedItems.Count == 1 && selectedItems.ElementAt(0).CustomerKey.HasValue ? new KundeKey(selectedItems.Single().CustomerKey.Value) : new KundeKey();
            var keysOfSelectedTickets = new HashSet<TicketKey>(
                selectedItems.Select(ticketlisteEntity => new TicketKey(ticketlisteEntity.TicketKey)));
            var databaseKnownTicketKeys = await ticketService.GetExistingTicketKeysAsync(keysOfSelectedTickets).ConfigureAwait(false);
            var ticketsToRemoveFromList = RemoveTicketsFromListThatWereDeletedInTheMeantime(selectedItems, databaseKnownTicketKeys);
            if (ticketsToRemoveFromList.Any())
            {
                // Selection is cleared before the deleted entities are removed. For example, with
                // three selected and one deleted, handling continues with two keys; with all three
                // deleted it stops here.
                _ticketlistController.UnselectAll();
                _ticketlistController.RemoveTicketlisteEntities(ticketsToRemoveFromList);
                if (ticketsToRemoveFromList.Count == keysOfSelectedTickets.Count)
                {
                    return;
                }
            }

            // Re-selecting the ticket already in the details does nothing, so its view, drafts and
            // read state stay as they are.
            if (databaseKnownTicketKeys.Count == 1 && selectedTicketKeysForDetails.Count == 1 && databaseKnownTicketKeys.Single() == selectedTicketKeysForDetails.Single())
            {
                return;
            }
            // Read before the UI state changes, because loading a ticket can change whether the
            // user counts as working on it.
            var isUserCurrentlyWorkingOnTicket = singleTicketSelectedController.IsUserCurrentlyWorkingOnTicket();
            await SetUiStateAsync(
                    UseCaseInformation
                        .CreateUseCaseInformationForSelectTickets(
                            UiUseCase.SelectTicketsInUi,
                            databaseKnownTicketKeys,
                            isUserCurrentlyWorkingOnTicket))
                .ConfigureAwait(false);

            // On both early returns above, the customer widget keeps its previous customer.
            _appStateManager.Actions.ActivateKundeInWidget(kundeKey);
        }

        /// <summary>
        /// Deleted entities are the selected ones whose TicketKey matches no Identifier in the
        /// existing set. Their titles are joined with markdown line breaks into one message, no
        /// message appears when none are deleted, and the returned list is what the caller removes
        /// from the list.
        /// </summary>
        private List<TicketlisteEntity> RemoveTicketsFromListThatWereDeletedInTheMeantime(ISet<TicketlisteEntity> selectedItems, ISet<TicketKey> tickets)
        {
            var deletedTickets = selectedItems.Where(ticketlisteEntity => tickets.All(x => x.Identifier != ticketlisteEntity.TicketKey)).ToList();
            var displayTitleOfTickets = new List<string>();
            foreach (var ticket in deletedTickets)
            {
                displayTitleOfTickets.Add(ticket.Title);
            }

            if (displayTitleOfTickets.Any())
            {
                _messageWindowService.ShowMessage(string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.Ticketliste_SelektionWechselt_TicketInDatenbankGeloescht_MessageBox,
                    MarkdownConstants.NewLine, string.Join(MarkdownConstants.NewLine, displayTitleOfTickets)));
            }

            return deletedTickets;
        }

        /// <summary>
        /// Replaces the details keys with a new empty set, clears both details controllers and the
        /// details view model, and points the customer widget at the empty KundeKey.
        /// </summary>
        private void SetNoTicketSelected()
        {
            _selectedTicketKeysForDetails = new HashSet<TicketKey>();
            _singleTicketSelectedController.SetNoTicketSelected();
            _multipleTicketsSelectedViewController.SetNoTicketsSelected();
            ViewModel.DetailsViewModel = null;
            _appStateManager.Actions.ActivateKundeInWidget(new KundeKey());
        }

        private void OnBearbeiterChanged(object sender, TicketAggregate ticket)
        {
            // Despite its name, the variable holds the single details key or null. Null means zero
            // or several tickets are shown, and then the agent change is ignored.
            var isSingleItemSelected = _selectedTicketKeysForDetails.Count == 1 ? _selectedTicketKeysForDetails.Single() : null;

            if (isSingleItemSelected != null)
            {
                // Items are reloaded first, then the agent on the details and on the matching list
                // entry is updated from the ticket passed in.
                _singleTicketSelectedController.ReloadTicketItems();
                ReloadTicketDetailsOnBearbeiterChanged(ticket);
            }
        }

        private void ReloadTicketDetailsOnBearbeiterChanged(TicketAggregate ticket)
        {
            // A null ticket leaves details and list unchanged.
            if (ticket != null)
            {
                UpdateBearbeiterOnSelectedTickets(ticket);

                _ticketlistController.SetTicketAgentOnEntities(
                    new HashSet<TicketKey> { ticket.Key },
                    ticket.AgentModel);
            }
        }

        private void UpdateBearbeiterOnSelectedTickets(TicketAggregate ticketFromDatabase)
        {
            if (_selectedTicketKeysForDetails.Count == 1)
            {
                _singleTicketSelectedController.UpdateBearbeiterOnSelectedTickets(ticketFromDatabase.AgentModel);
            }
        }

        /// <summary>
        /// Reloads the Gruppen tree of the filtering container, and the unseen counts shown with
        /// it.
        /// </summary>
        internal async Task RefreshGruppenAsync()
        {
            await _filteringContainerController.RefreshGruppenAsync().ConfigureAwait(false);
        }

        protected override void OnClosing()
        {
            // The filter state is read and saved before the children are closed, while their view
            // models still hold the current values.
            var filterCriteria = GetFilterCriteriaFromCurrentStateForSaving();
            SaveCurrentFilter(_currentUser.Key, filterCriteria);

            _ticketlistController.Close();
            _filteringContainerController.Close();
            _ticketListFilterController.Close();
            _singleTicketSelectedController.Close();

            // The locker timer is stopped and its handlers removed before the UI timer is disposed
            // and the hub subscriptions are dropped, and base.OnClosing runs last.
            _processLocker.StopTimer();
            _processLocker.SessionLockActivated -= HandleSessionLockActivatedAsync;
            _processLocker.SessionLockDeactivated -= HandleSessionLockDeactivated;
            _uiRefreshTimer.Dispose();
            foreach (var subscription in _messageBusSubscriptions)
            {
                _publisher.Unsubscribe(subscription);
            }

            _messageBusSubscriptions.Clear();

            base.OnClosing();
        }

        private void SaveCurrentFilter(BenutzerKey benutzerKey, TicketListFilterDto filterCriteria)
        {
            // Saved per user key, and InitializeInternalAsync reads the same settings back with
            // GetServicedeskTicketListQuickFilterSettings.
            _servicedeskQuickFilterService.SaveServicedeskTicketListFilterSettings(benutzerKey, filterCriteria);
        }

        /// <summary>
        /// The opposite of SetTicketsToReadAsync. Only entities without unseen changes are marked
        /// unseen, the service receives their keys for the current user, and the list refresh and
        /// count update run only when at least one entity changed.
        /// </summary>
        internal async Task SetTicketsToUnreadAsync(IList<TicketlisteEntity> ticketEntities)
        {
            var ticketsToSetToUnread = new List<TicketlisteEntity>();
            var anyChanges = false;
            foreach (var ticket in ticketEntities)
            {
                if (ticket.HasUnseenChanges)
                {
                    continue; // nothing to do
                }

                ticket.MarkUnseen();
                ticketsToSetToUnread.Add(ticket);
                anyChanges = true;
            }

            await _ticketService
                .MarkTicketsAsUnseenAsync(
                    ticketsToSetToUnread.Select(x => new TicketKey(x.TicketKey)).ToList(),
                    _currentUser.Key).ConfigureAwait(false);
            if (anyChanges)
            {
                _ticketlistController.ForceRefreshVisibleData();
                await _filteringContainerController.UpdateUnreadTicketsCountForChangedTicketGruppenAsync(ticketEntities).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Reloads the edited customer and starts the KundeEditieren use case, without awaiting it,
        /// for the selected ticket if there is one (otherwise with an empty key set). It then
        /// pushes the customer model into the details.
        /// </summary>
        private void HandleKundeBearbeitenDialogServiceOnKundeEdited(KundeKey kundeKey)
        {
            var customerModel = _customerService.GetCustomer(kundeKey);
            var currentlySelectedTicket = _ticketlistController.GetSelectedTicket();
            var ticketKeys = currentlySelectedTicket != null ? new HashSet<TicketKey> { new TicketKey(currentlySelectedTicket.TicketKey) } : new HashSet<TicketKey>();

            SetUiStateAsync(UseCaseInformation.CreateUseCaseInformation(UiUseCase.KundeEditieren, ticketKeys)).ConfigureAwait(false);
            UpdateCustomer(customerModel);
        }

        internal void UpdateCustomer(IKontaktModel customerModel)
        {
            _singleTicketSelectedController.SetCustomer(customerModel);
        }

        /// <summary>
        /// Re-evaluates the refresh command on the UI thread and restores the button text. If
        /// tickets were created or updated, it reloads the list when any result was successful. If
        /// the single ticket in the details is among the updated ones, it then runs
        /// AddMessageToTicket for that ticket.
        /// </summary>
        private async Task HandleInputChannelCollectionEndedAsync(InputChannelCollectingEnded obj)
        {
            await ExecuteAction.OnUIThreadAsync(
                    () => _forceInputChannelRefreshCommand.OnCanExecuteChanged())
                .ConfigureAwait(false);
            ViewModel.InputChannelRefreshButtonContent = Resources.GruppeBaum_EingangskanaeleAbrufen;
            if (!obj.ResultingTickets.CreatedTickets.IsEmpty() || !obj.ResultingTickets.UpdatedTickets.IsEmpty())
            {
                if (obj.ResultingTickets.AnySuccessful())
                {
                    await SetUiStateAsync(
                            UseCaseInformation
                                .CreateUseCaseInformation(
                                    UiUseCase.CreateTicketFromInputChannel))
                        .ConfigureAwait(false);
                }

                if (obj.ResultingTickets.UpdatedTickets.Any() && _selectedTicketKeysForDetails.Count == 1)
                {
                    // Compares the updated keys with the one ticket in the details, and null means
                    // that ticket was not updated.
                    var displayed = obj.ResultingTickets.UpdatedTickets.FirstOrDefault(ticketKey => ticketKey == _selectedTicketKeysForDetails.Single());
                    if (displayed != null)
                    {
                        await SetUiStateAsync(
                                UseCaseInformation.CreateUseCaseInformation(
                                    UiUseCase.AddMessageToTicket,
                                    new HashSet<TicketKey>
                                    {
                                        displayed
                                    }))
                            .ConfigureAwait(false);
                    }
                }
            }
        }

        private void HandleInputChannelCollectionStarted(InputChannelCollectingStarted obj)
        {
            // Re-evaluating CanExecute lets the command pick up the running collection, and the
            // button text switches to the loading text.
            ExecuteAction.OnUIThread(() =>
            {
                _forceInputChannelRefreshCommand.OnCanExecuteChanged();
            });
            ViewModel.InputChannelRefreshButtonContent = Resources.Ticketliste_Ladeanimation_PostfaecherWerdenAbgerufen;
        }

        /// <summary>
        /// A failed collection only re-evaluates the command, and the button text is not changed
        /// here.
        /// </summary>
        private void HandleInputChannelCollectionFailed(InputChannelCollectingFailed obj)
        {
            ExecuteAction.OnUIThread(() =>
            {
                _forceInputChannelRefreshCommand.OnCanExecuteChanged();
            });
        }

        private void DisplayBetaMessageIfAvailable()
        {
            #region EOL-Message

            // Title and text switch to the second pair of resources once the local clock reaches
            // the fixed cutoff date in the condition below.
            var messageTitle = Resources.ServiceDesk_EOL_Titel;
            var message = Resources.ServiceDesk_EOL_Text;
            if (DateTime.Now >= new DateTime(2025, 1, 31))
            {
                messageTitle = Resources.ServiceDesk_EOL_Titel_Post;
                message = Resources.ServiceDesk_EOL_Text_Post;
            }
            // A resource text and a period are appended to the message before it is shown.
            message += Resources.AffiliateLinkGreyhound + ".";

            var dialogCommands = new List<IDialogCommandViewModel>(1)
            {
                DialogCommandViewModel.CloseCommand()
            };

            // Shows an information box with one close command, passing auto-hide mode Yes and a
            // fixed auto-hide key to the message window service.
            _messageWindowService.ShowCustomMessage(message, messageTitle, dialogCommands, MessageBoxIcon.Information, MessageBoxAutoHideMode.Yes, new MessageBoxAutoHideKey("TicketsystemBetaMessageBoxEOL"));

            #endregion //EOL-Message
        }

        /// <summary>
        /// Loads the read mode from the settings and applies it to the list and the filtering
        /// container. It then runs the license check, which may start full initialization, and
        /// calls the base class last.
        /// </summary>
        protected override async Task OnInitializeAsync()
        {
            var displayMode = await _settingsRepository.GetTicketGelesenmodusAsync().ConfigureAwait(false);
            _ticketlistController.SetTicketGelesenmodus(displayMode);
            _filteringContainerController.SetTicketGelesenmodus(displayMode);

            await HandleTicketEnabledStateRefreshRequestedAsync().ConfigureAwait(false);

            await base.OnInitializeAsync().ConfigureAwait(false);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The information message is shown after the base initialization, from the synchronous
            // hook.
            DisplayBetaMessageIfAvailable();
        }

        private void HandleTicketEnabledStateRefreshRequested(object sender, EventArgs eventArgs)
        {
            // The check is started without awaiting, so the event handler returns before it
            // finishes.
            HandleTicketEnabledStateRefreshRequestedAsync().ConfigureAwait(false);
        }

        private async Task HandleTicketEnabledStateRefreshRequestedAsync()
        {
            // Once initialization has run, further enabled-state requests are ignored.
            if (_wasInitialized == true)
            {
                return;
            }

            await CheckLicenseAndActivateServicedeskAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Without permission, the first call shows the license and authorization error, remembers
        /// that, and returns. Later calls without permission do nothing. With permission and a
        /// disabled view model, the view is enabled and initialized. An already enabled view is
        /// left alone.
        /// </summary>
        private async Task CheckLicenseAndActivateServicedeskAsync()
        {
            var isEnabled = ViewModel.IsEnabled;
            var usagePermissions = _ticketsystemService.EvaluateUsagePermissions();
            if (usagePermissions.CanUseTicketsystem == false && _invalidLicenseErrorMessageBoxWasShown == false)
            {
                _ticketsystemService.ShowLicenseAndAuthorizationError(usagePermissions);
                _invalidLicenseErrorMessageBoxWasShown = true;
                return;
            }

            if (!isEnabled && usagePermissions.CanUseTicketsystem == true)
            {
                ViewModel.IsEnabled = true;
                await InitializeInternalAsync().ConfigureAwait(false);
            }
        }

        private async Task InitializeInternalAsync()
        {
            // The check and set happen as one step under the lock, so if OnInitializeAsync and the
            // refresh-requested event race, only one continues. The awaits below run outside the
            // lock, where await is not allowed.
            lock (_wasInitializedLock)
            {
                if (_wasInitialized == true)
                {
                    return;
                }

                _wasInitialized = true;
            }

            // The attachment whitelist is loaded into the shared aggregate before the schedulers
            // start and before the input channels, which were given the same aggregate.
            var (erlaubteDateitypenAggregate, vertrauenswuerdigeAbsenderAggregate) = await _anhangWhitelistService.GetWhitelistComponentsAsync().ConfigureAwait(false);
            _anhangWhitelistAggregate.Initialize(erlaubteDateitypenAggregate, vertrauenswuerdigeAbsenderAggregate);

            // Both schedulers start with the 5000-millisecond interval, each with its own worker.
            _ansprechpartnererkennungScheduler.Start(Convert.ToInt32(_schedulerIntervalMilliseconds), _ansprechpartnererkennungWorker);
            _vorgangserkennungScheduler.Start(Convert.ToInt32(_schedulerIntervalMilliseconds), _vorgangerkennungWorker);

            // Only ValidateAdminException is caught, and it sets the flag for the message in
            // OnContentRendered. Any other exception stops initialization at this point.
            try
            {
                _maintenanceService.DoMaintenanceTasks();
            }
            catch (ValidateAdminException)
            {
                _adminExceptionHasBeenThrown = true;
            }

            // The Gruppen tree is loaded before the child controllers initialize.
            await RefreshGruppenAsync().ConfigureAwait(false);

            // These six tasks start here without being awaited, so they run alongside the
            // input-channel and session-lock setup below.
            var ansprechpartnererkennungTask = _ansprechpartnererkennungWorker.InitializeAsync();
            var vorgangserkennungWorkerTask = _vorgangerkennungWorker.InitializeAsync();
            var initializeFilterTask = _ticketListFilterController.InitializeAsync();
            var initializeTicketlistTask = _ticketlistController.InitializeAsync();
            var initializeTicketConversationsTask = _singleTicketSelectedController.InitializeAsync();
            var initializeFilteringContainerTask = _filteringContainerController.InitializeAsync();

            // Input channels are loaded and handed to their controller before the session lock is
            // synchronized. This way, a lock-activated event can start timers for channels that
            // already exist.
            await _inputChannelList.InitializeAsync().ConfigureAwait(false);
            _inputChannelController.SetInputChannels(_inputChannelList);
            _processLocker.SynchronizeSessionLock();
            SetSessionLockInfo(_processLocker.GetActiveSessionLock());
            _processLocker.StartTimer();

            // The saved filter is restored while the child initializations may still be running.
            var filterCriteria = _servicedeskQuickFilterService.GetServicedeskTicketListQuickFilterSettings(_currentUser.Key);
            RestoreFilter(filterCriteria);

            // Initialization completes only after all six child tasks are done, and an exception
            // from any of them reaches the caller.
            await Task.WhenAll(
                ansprechpartnererkennungTask,
                vorgangserkennungWorkerTask,
                initializeFilterTask,
                initializeTicketlistTask,
                initializeTicketConversationsTask,
                initializeFilteringContainerTask).ConfigureAwait(false);
        }

        protected override void OnContentRendered()
        {
            base.OnContentRendered();

            // The message is shown only after content is rendered, when maintenance raised
            // ValidateAdminException.
            if (_adminExceptionHasBeenThrown)
            {
                _messageWindowService.ShowMessage(Resources.MigrationPostfachPasswoerter_Dialog_Text, Resources.MigrationPostfachPasswoerter_Dialog_Title);
            }
        }

        /// <summary>
        /// Both the filtering container and the filter bar restore their part of the same settings.
        /// </summary>
        private void RestoreFilter(TicketListFilterDto settings)
        {
            _filteringContainerController.RestoreFilter(settings);
            _ticketListFilterController.RestoreFilter(settings);
        }

        private async Task HandleTicketsChangedAsync(HashSet<TicketKey> tickets, UiUseCase useCase, bool createDraft, ISet<Core.Domain.Ticket.TicketForUi> ticketsForUi = null)
        {
            // True only when exactly one ticket is in the details and it is among the changed
            // ones. For example, details showing A with changed set {A, B} gives true, and details
            // showing A with {B} gives false.
            var showMessagesInDetailView = _selectedTicketKeysForDetails.Count == 1 && tickets.Contains(_selectedTicketKeysForDetails.Single());
            await SetUiStateAsync(
                    UseCaseInformation.CreateUseCaseInformationForTicketsChanged(
                        useCase,
                        tickets,
                        createDraft,
                        showMessagesInDetailView,
                        ticketsForUi))
                .ConfigureAwait(false);
        }

        private async Task HandleTicketsChangedDueToMailCrawlerAsync(HashSet<TicketKey> tickets)
        {
            // Same rule as in HandleTicketsChangedAsync, and the use case is always
            // ChangeTicketFromMailCrawler.
            var showMessagesInDetailView = _selectedTicketKeysForDetails.Count == 1 && tickets.Contains(_selectedTicketKeysForDetails.Single());
            await SetUiStateAsync(
                    UseCaseInformation.CreateUseCaseInformationForTicketsChangedFromMailCrawler(
                        UiUseCase.ChangeTicketFromMailCrawler,
                        tickets,
                        showMessagesInDetailView))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Central UI update. UiStateFactory turns the use case and whether Gruppen or user filters
        /// are selected into flags. The steps run in order: in-place list updates, details reset,
        /// list reload, details load, item reload, and then the message.
        /// </summary>
        private async Task SetUiStateAsync(UseCaseInformation useCase)
        {
            // Read before any step runs, so the message at the end reflects the state from before
            // this update.
            var isUserWorkingOnTicket = _singleTicketSelectedController.IsUserCurrentlyWorkingOnTicket();
            var uiState = UiStateFactory.CreateUiState(useCase, _filteringContainerController.AnyGruppenSelected(), _filteringContainerController.AnyFilterSelected());

            if (uiState.RefreshTicketMessagesInList)
            {
                _ticketlistController.HandleTicketMessagesChanged(useCase.TicketsForUi);
            }

            if (uiState.RefreshTicketStatus)
            {
                _ticketlistController.HandleTicketStatusChanged(useCase.TicketsForUi);
            }

            if (uiState.RefreshTicketAgent)
            {
                _ticketlistController.HandleTicketAgentChanged(useCase.TicketsForUi);
            }

            if (uiState.RefreshTicketLetztesDatum)
            {
                _ticketlistController.HandleTicketLetztesDatumChanged(useCase.TicketsForUi);
            }


            // The details are reset before the list reload, so details from an earlier selection
            // are cleared before the new rows arrive.
            if (uiState.ResetDetailView)
            {
                SetNoTicketSelected();
            }

            if (uiState.RefreshTicketliste)
            {
                // The flags decide whether the Gruppen and user-filter selections count. Both are
                // read fresh from the child view models on each reload.
                var (filterCriteria, sortingCriteria) = GetFilterCriteriaFromCurrentState(uiState.ConsiderSelectedGruppe, uiState.ConsiderSelectedFilter);
                await _ticketlistController.RefreshTicketListAsync(
                    filterCriteria.FilterString,
                    filterCriteria.SelectedGruppen,
                    filterCriteria.SelectedFilter,
                    filterCriteria.SelectedQuickFilter,
                    filterCriteria.IsPaperbinRequested,
                    sortingCriteria.SelectedSortingColumn,
                    sortingCriteria.SelectedSortingDirection).ConfigureAwait(false);
            }

            // Details load after the list reload, because ShowTicketInDetailsViewAsync needs the
            // ticket among the visible list items. Empty or null keys skip this step, since
            // UpdateTicketDetailsAsync rejects them.
            if (uiState.LoadTicketInDetailsView || uiState.RefreshTicketKundeLieferantInTicketchronik)
            {
                if (useCase.TicketKeys != null && useCase.TicketKeys.Any())
                {
                    await UpdateTicketDetailsAsync(useCase.TicketKeys, uiState.ShowMessagesInDetailView, uiState.CreateDraft).ConfigureAwait(false);
                }
            }

            if (uiState.ReloadTicketItemsInDetails)
            {
                _singleTicketSelectedController.ReloadTicketItems();
            }

            if (uiState.ShowAddedMessageMessage && isUserWorkingOnTicket)
            {
                _messageWindowService.ShowMessage(
                    Resources.BenutzerBearbeitetTicketWaehrendNeueNachrichtReinkommt_MessageBox_Message,
                    Resources.BenutzerBearbeitetTicketWaehrendNeueNachrichtReinkommt_MessageBox_Caption);
            }
        }

        /// <summary>
        /// Builds filter and sorting criteria from the child view models. A user-defined filter
        /// takes precedence over Gruppen. If neither is considered, both stay empty and only text,
        /// paperbin, quick filters and sorting apply.
        /// </summary>
        private (FilterCriteria, SortingCriteria) GetFilterCriteriaFromCurrentState(bool useGruppen, bool useBenutzerdefinierteFilter)
        {
            var filterString = _ticketListFilterController.ViewModel.FilterString;
            var isPaperbinRequested = _filteringContainerController.ViewModel.IsPaperbinRequested;

            var selectedQuickFilters = SelectedQuickFilters();
            var selectedSortingColumn = _ticketListFilterController.ViewModel.SelectedSortingColumn.EnumMember;
            var selectedSortingDirection = _ticketListFilterController.ViewModel.SelectedSortingDirection.EnumMember;

            FilterModel selectedFilter = null;
            var selectedGruppen = new List<GruppeModel>();
            if (useBenutzerdefinierteFilter)
            {
                selectedFilter = _filteringContainerController.GetSelectedFilter();
            }
            else if (useGruppen)
            {
                // The filter location chooses the Gruppen: the selected ones, the selected ones
                // with all their children, or every Gruppe model. An unknown value throws
                // NotSupportedException.
                var filterLocation = _ticketListFilterController.ViewModel.SelectedFilterLocation.EnumMember;
                switch (filterLocation)
                {
                    case FilterLocation.Gruppe:
                        selectedGruppen = _filteringContainerController.GetCurrentlySelectedGruppen().ToList();
                        break;
                    case FilterLocation.GruppeMitUnterebenen:
                        selectedGruppen = _filteringContainerController.GetAllSelectedGruppenAndTheirChildren(_filteringContainerController.GetCurrentlySelectedGruppen()).ToList();
                        break;
                    case FilterLocation.Gruppenbaum:
                        selectedGruppen = _filteringContainerController.GetGruppeModels();
                        break;
                    default:
                        throw new NotSupportedException("Unknown filterlocation set.");
                }
            }

            var filterCriteria = new FilterCriteria(filterString, isPaperbinRequested, selectedFilter, selectedGruppen, selectedQuickFilters);
            var sortingCriteria = new SortingCriteria(selectedSortingColumn, selectedSortingDirection);
            return (filterCriteria, sortingCriteria);
        }

        /// <summary>
        /// Unlike the reload criteria, this saves the selected Gruppen keys and the filter location
        /// separately, so RestoreFilter can rebuild both. The user filter key is null when no
        /// filter container is selected.
        /// </summary>
        private TicketListFilterDto GetFilterCriteriaFromCurrentStateForSaving()
        {
            var filterString = _ticketListFilterController.ViewModel.FilterString;
            var isPaperbinRequested = _filteringContainerController.ViewModel.IsPaperbinRequested;

            var selectedQuickFilters = SelectedQuickFilters();
            var selectedSortingColumn = _ticketListFilterController.ViewModel.SelectedSortingColumn.EnumMember;
            var selectedSortingDirection = _ticketListFilterController.ViewModel.SelectedSortingDirection.EnumMember;

            var selectedLabels = _filteringContainerController.GetCurrentlySelectedGruppen().Select(x => x.GruppeKey).ToList();
            var selectedFilterLocationEnum = _ticketListFilterController.ViewModel.SelectedFilterLocation.EnumMember;
            var showAllLabels = _filteringContainerController.ViewModel.GruppenTreeViewModel.ShowAllGruppen;
            var selectedUserFilterKey = _filteringContainerController.GetSelectedFilterContainer()?.BenutzerSuchfilterKey;

            return new TicketListFilterDto
            {
                ActiveQuickFilters = selectedQuickFilters,
                IsPaperbinRequested = isPaperbinRequested,
                SelectedLabels = selectedLabels,
                SelectedUserFilter = selectedUserFilterKey,
                FilterString = filterString,
                SortField = selectedSortingColumn,
                SortDirection = selectedSortingDirection,
                FilterLocation = selectedFilterLocationEnum,
                ShowAllLabelsInTree = showAllLabels,
            };
        }

        /// <summary>The quick filters selected in the filter bar (none when nothing is selected), as a list of their own.</summary>
        private List<TicketListQuickFilter> SelectedQuickFilters() =>
            (_ticketListFilterController.ViewModel.SelectedQuickFilter ?? new List<object>()).OfType<QuickFilterViewModel>().Select(x => x.QuickFilter).ToList();

        /// <summary>
        /// Reloads the channel list and hands it to the controller. Timers are started only when
        /// this instance is the one currently synchronizing.
        /// </summary>
        private async Task HandleInputChannelRefreshRequestedAsync()
        {
            await _inputChannelList.InitializeAsync().ConfigureAwait(false);
            _inputChannelController.SetInputChannels(_inputChannelList);
            if (_processLocker.IsCurrentSynchronizingWawi())
            {
                _inputChannelController.StartTimersForInputChannels(_currentUser);
            }
        }

        /// <summary>
        /// Filter values for one list reload. Null Gruppen or quick-filter lists become empty
        /// lists, so the list controller receives no null collections.
        /// </summary>
        private class FilterCriteria
        {
            protected internal FilterCriteria(
                string filterString,
                bool isPaperbinRequested,
                FilterModel selectedFilter,
                IList<GruppeModel> selectedGruppen,
                IList<TicketListQuickFilter> selectedQuickFilter)
            {
                FilterString = filterString;
                IsPaperbinRequested = isPaperbinRequested;
                SelectedFilter = selectedFilter;
                SelectedGruppen = selectedGruppen ?? new List<GruppeModel>();
                SelectedQuickFilter = selectedQuickFilter ?? new System.Collections.Generic.List<TicketListQuickFilter>();
            }

            public System.Collections.Generic.IList<TicketListQuickFilter> SelectedQuickFilter { get; }

            internal string FilterString { get; }

            internal bool IsPaperbinRequested { get; }

            internal FilterModel SelectedFilter { get; }

            internal IList<GruppeModel> SelectedGruppen { get; }
        }

        /// <summary>
        /// Sorting column and direction read from the filter bar for one list reload.
        /// </summary>
        private class SortingCriteria
        {
            public SortingCriteria(SortingColumn selectedSortingColumn, SortingDirection selectedSortingDirection)
            {
                SelectedSortingColumn = selectedSortingColumn;
                SelectedSortingDirection = selectedSortingDirection;
            }

            public SortingColumn SelectedSortingColumn { get; }

            public SortingDirection SelectedSortingDirection { get; }
        }

        private async Task InputChannelRefreshAsync()
        {
            // Passing -1 for both values stops the periodic refresh while the manual refresh runs.
            // The timer is then restarted with the full period, so the next tick comes 30 seconds
            // later.
            _uiRefreshTimer.Change(-1, -1);
            await RefreshViewAsync().ConfigureAwait(false);
            _uiRefreshTimer.Change(_uiRefreshTimerPeriod, _uiRefreshTimerPeriod);
            // After the session lock is synchronized, only the instance that is currently
            // synchronizing forces an input-channel sync, and other instances stop after the view
            // refresh.
            _processLocker.SynchronizeSessionLock();
            if (_processLocker.IsCurrentSynchronizingWawi() == false)
            {
                return;
            }

            await _inputChannelController.ForceInputChannelSyncAsync(_currentUser).ConfigureAwait(false);
        }

        /// <summary>
        /// The null check matters because the command is created before _inputChannelController is
        /// assigned. A null controller counts as not running, so the command is enabled.
        /// </summary>
        internal bool IsInputChannelRefreshRunning() => _inputChannelController?.IsRunning() ?? false;

        private async Task HandleTicketsCreatedAsync(UiUseCase useCase)
        {
            await SetUiStateAsync(
                    UseCaseInformation
                        .CreateUseCaseInformation(useCase))
                .ConfigureAwait(false);
        }

        private void ShowMultipleTicketsInDetailsView(ISet<TicketKey> ticketKeys)
        {
            // Builds the multiple-selection model from the keys and makes its view model the
            // details view.
            var multipleTicketsSelectedModel = MultipleTicketsSelectedModelFactory.CreateFrom(ticketKeys);
            _multipleTicketsSelectedViewController.SetCurrentSelectedTickets(multipleTicketsSelectedModel);
            ViewModel.DetailsViewModel = _multipleTicketsSelectedViewController.ViewModel;
        }

        private async Task HandleTicketEditedThroughDialogAsync(TicketKey ticketKey, UiUseCase useCase)
        {
            await SetUiStateAsync(UseCaseInformation.CreateUseCaseInformation(useCase, new HashSet<TicketKey> { ticketKey })).ConfigureAwait(false);
        }

        private void HandleTicketSelectionRequested(object sender, TicketKey ticketKey)
        {
            // Null or new keys are ignored, and otherwise the list selects the entry whose
            // Identifier matches the key.
            if (!ticketKey.IsNullOrNew())
            {
                _ticketlistController.SelectTickets(
                    EnumerableExtensions.Yield(ticketKey.Identifier).ToList());
            }
        }

        /// <summary>
        /// The details keys are stored before loading, so handlers running meanwhile see the new
        /// selection. One key gives single details, more than one gives the multiple view, and an
        /// empty set is rejected by the guard.
        /// </summary>
        internal async Task UpdateTicketDetailsAsync(ISet<TicketKey> ticketKeys, bool loadMessagesInDetailsView, bool syncContentsToDraft)
        {
            CodeGuard.ArgumentNotNullOrEmpty(ticketKeys, nameof(ticketKeys));

            _selectedTicketKeysForDetails = ticketKeys;
            if (ticketKeys.Count == 1)
            {
                await ShowTicketInDetailsViewAsync(ticketKeys.Single(), loadMessagesInDetailsView, syncContentsToDraft).ConfigureAwait(false);
            }
            else if (ticketKeys.Count > 1)
            {
                ShowMultipleTicketsInDetailsView(ticketKeys);
            }
        }

        private async Task ShowTicketInDetailsViewAsync(TicketKey selectedTicketKey, bool loadMessagesInDetailsView, bool syncContentsToDraft)
        {
            // Loads the data for just this ticket and the current user. If no row comes back, or
            // the ticket is not visible in the list, the details view is left unchanged.
            var ticketData = await _ticketService.GetTicketDataForTicketSelectionChangedAsync(
                new HashSet<TicketKey>
                {
                    selectedTicketKey
                },
                _currentUser.Key).ConfigureAwait(false);
            var data = ticketData.SingleOrDefault();
            if (data != null)
            {
                var ticketEntityInList = _ticketlistController.GetVisibleTicketItem(selectedTicketKey);
                if (ticketEntityInList != null)
                {
                    // Read before the new ticket is set, and used to decide whether opening the
                    // ticket marks it read.
                    var isUserCurrentlyWorkingOnTicket = _singleTicketSelectedController.IsUserCurrentlyWorkingOnTicket();
                    if (syncContentsToDraft == true)
                    {
                        // Drafts are synchronized before SetSelectedTicket replaces the ticket
                        // data.
                        _singleTicketSelectedController.SynchronizeDrafts();
                    }

                    _singleTicketSelectedController.SetSelectedTicket(data);
                    if (loadMessagesInDetailsView)
                    {
                        _singleTicketSelectedController.ShowMessages();
                    }

                    // The ticket is marked read only when the user is not working on it, so an
                    // open reply keeps its unread state.
                    if (!isUserCurrentlyWorkingOnTicket)
                    {
                        await SetTicketsToReadAsync(new[] { ticketEntityInList }).ConfigureAwait(false);
                    }

                    // The details view is switched last, after the ticket data and messages are in
                    // place.
                    ViewModel.DetailsViewModel = _singleTicketSelectedController.ViewModel;
                }
            }
        }

        /// <summary>
        /// The error guid from the hub is not used, and only the exception is passed on.
        /// </summary>
        private static void HandleMessageBusError(Guid errorGuid, Exception e)
        {
            ExceptionHandler.HandleException(e);
        }
    }
}
