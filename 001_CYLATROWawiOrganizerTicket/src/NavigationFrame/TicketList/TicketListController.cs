/*
 * Drives a ticket list view. It feeds the list's data source from a filtered, sorted query,
 * patches rows that are already loaded when message-hub notifications arrive, and passes debounced
 * selection changes on to listeners. RefreshTicketListAsync stores filter, sorting and a
 * cancellation token source in fields and starts a refresh. The list's async refresh function
 * GetTicketsAsync then reads those same fields, so they are the state shared between the two.
 * Change handlers edit only entities found in the loaded data source and then force the visible
 * rows to redraw.
 */
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.CoreConnector.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Vorgangserkennung.MessageBusEvents;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.ApplicationServices;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.MultiWawiSynchronization;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Workflow;
using CYLATRO.Wawi.Organizer.Ticket.Core.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;
using CYLATRO.Wawi.Organizer.Ticket.Messages;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.EntityFramework;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListActions;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListStatus;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;
using CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Mvvm.Command;
using CYLATRO.Mvvm.Controller;
using CYLATRO.Mvvm.DataSource;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using CYLATRO.Shared.Threading;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.Selection;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList;

public sealed class TicketListController : WawiContentControllerBase<TicketListViewModel>
{
    /// <summary>
    /// Time span passed to InstantDebounce on the selection stream in RestoreSelectionChangeEvent.
    /// </summary>
    internal const int SelectionThrottleMilliseconds = 300;

    private readonly IMessageHub _publisher;
    private readonly IWorkflowDispatcherCoreConnector _workflowDispatcherCoreConnector;
    private readonly IUserAccountService _userAccountService;
    private readonly IRespondToMultipleTicketsUiService _respondToMultipleTicketsUiService;
    private readonly IListViewController<TicketlisteEntity> _ticketHeaderListViewController;
    private readonly ITicketlisteModel _ticketlisteModel;
    /// <summary>
    /// Dispatcher context of the application's UI thread, captured in the constructor. Selection
    /// notifications are observed on it, so HandleTicketSelectionChanged reaches the view model on
    /// that thread.
    /// </summary>
    private readonly SynchronizationContext _uiSynchronizationContext;

    private readonly ObservableDataSource<WorkflowEventViewModel> _availableWorkflowEventsDatasource;

    private readonly TicketService _ticketService;
    private readonly TicketListActionsController _ticketListActionsController;
    private readonly ObservableDataSource<StatusViewModel> _availableStatusesDatasource;
    private readonly StatusListAggregate _statusListAggregate;
    private readonly TicketListStatusViewController _ticketListStatusController;
    /// <summary>
    /// Ids returned by each Subscribe call in SubscribeForMessages. They are kept so OnClosing can
    /// unsubscribe every handler again.
    /// </summary>
    private readonly List<Guid> _messageBusSubscriptionGuids = new List<Guid>();

    /// <summary>
    /// Selection-stream subscription. RestoreSelectionChangeEvent replaces it;
    /// SuspendSelectionChangedEvent and Dispose dispose it.
    /// </summary>
    private IDisposable? _ticketSelectionSubscription;
    private readonly EnsureOutputChannelExistsService _ensureOutputChannelExistsService;
    private readonly KontaktModelDisplayNameResolver _kontaktModelDisplayNameResolver;

    /// <summary>
    /// Gets the currently selected ticket read mode
    /// </summary>
    private TicketGelesenmodus _gelesenmodus;

    /// <summary>
    /// Resolves customer keys to models in HandleAnsprechpartnerErkannt and is also handed to the
    /// context-menu commands.
    /// </summary>
    private readonly ICustomerService _customerService;

    /// <summary>
    /// Gets the currently selected ticket filter
    /// </summary>
    private TicketlisteFilter? _currentTicketFilter;

    /// <summary>
    /// Gets the currently selected ticket sorting
    /// </summary>
    private TicketlisteSorting? _currentTicketSorting;

    /// <summary>
    /// Can be used to cancel an ongoing ticket data refresh
    /// See
    /// https://msdn.microsoft.com/en-us/library/system.threading.cancellationtokensource%28v=vs.110%29.aspx?f=255&MSPPError=-2147217396
    /// </summary>
    private CancellationTokenSource? _currentCancellationTokenSource;

    /// <summary>
    /// Can be used to cancel an ongoing initialization
    /// </summary>
    private CancellationTokenSource? _initializeCancellationTokenSource;

    /// <summary>
    /// Builds and wires the child controllers, data sources and view model. SubscribeForMessages
    /// and RestoreSelectionChangeEvent run near the end, after every field their handlers read has
    /// been assigned.
    /// </summary>
    internal TicketListController(
        IRespondToMultipleTicketsUiService respondToMultipleTicketsUiService,
        IMessageHub publisher,
        IWorkflowDispatcherCoreConnector workflowDispatcherCoreConnector,
        IUserAccountService userAccountService,
        IListViewController<TicketlisteEntity> ticketHeaderListViewController,
        IDialogWindowService dialogWindowService,
        ITicketlisteModel ticketlisteModel,
        SetTicketToReadCommand setTicketToReadCommand,
        SetTicketToUnreadCommand setTicketToUnreadCommand,
        AsyncCommand forceInputChannelRefreshCommand,
        TicketListCommands ticketlistCommands,
        TicketService ticketService,
        IMessageWindowService messageWindowService,
        IVorgangserkennungWorker vorgangserkennungWorker,
        EnsureOutputChannelExistsService ensureOutputChannelExistsService,
        CreateOrEditTicketDialogService createOrEditTicketDialogService,
        IDeleteTicketsService deleteTicketsService, ITicketPaperbinService ticketPaperbinService, ICustomerService customerService)
    {
        // Reads System.Windows.Application.Current, so the controller has to be created while a
        // WPF application object exists. The context marshals work to that application's
        // dispatcher.
        _uiSynchronizationContext = new DispatcherSynchronizationContext(System.Windows.Application.Current.Dispatcher);
        _respondToMultipleTicketsUiService = respondToMultipleTicketsUiService;
        _ticketHeaderListViewController = ticketHeaderListViewController;
        // The list view pulls rows asynchronously through GetTicketsAsync whenever it refreshes,
        // for example from RefreshTicketListAsync.
        _ticketHeaderListViewController.DataSource = ObservableDataSource<TicketlisteEntity>.CreateWithAsyncRefreshFunction(GetTicketsAsync);
        _ticketlisteModel = ticketlisteModel;
        _ticketService = ticketService;
        _ensureOutputChannelExistsService = ensureOutputChannelExistsService;
        _customerService = customerService;
        _statusListAggregate = new StatusListAggregate();
        // The status data source calls GetStatuses on each refresh, and GetStatuses re-initializes
        // the aggregate created just above.
        _availableStatusesDatasource = new ObservableDataSource<StatusViewModel>(GetStatuses);
        _publisher = publisher;
        _workflowDispatcherCoreConnector = workflowDispatcherCoreConnector;
        _userAccountService = userAccountService;
        _kontaktModelDisplayNameResolver = new KontaktModelDisplayNameResolver();
        _availableWorkflowEventsDatasource = new ObservableDataSource<WorkflowEventViewModel>(GetWorkflowEvents);
        // The list view's own view model becomes the content part of TicketListViewModel.
        var contentViewModel = _ticketHeaderListViewController.ViewModel;
        // The context-menu commands receive this controller itself as a dependency, together with
        // the services passed into the constructor.
        var ticketListCommands = new TicketListContextMenuCommands(
            this,
            setTicketToReadCommand,
            setTicketToUnreadCommand,
            messageWindowService,
            publisher,
            ticketService,
            userAccountService,
            dialogWindowService,
            vorgangserkennungWorker,
            deleteTicketsService, ticketPaperbinService, customerService);
        _ticketListActionsController = new TicketListActionsController(
            ticketListCommands.MoveTicketsToPaperbinCommand,
            _availableWorkflowEventsDatasource,
            ticketListCommands.InvokeWorkflowCommand,
            forceInputChannelRefreshCommand,
            ticketListCommands.MoveTicketsOutOfPaperbinCommand,
            ticketListCommands.DeleteTicketsFromPaperbinCommand,
            createOrEditTicketDialogService);
        _ticketListStatusController = new TicketListStatusViewController(publisher, messageWindowService);
        // The status bar is shown only while the status controller reports running processes. This
        // handler is detached again in OnClosing.
        _ticketListStatusController.RunningProcessesChanged += OnRunningProcessesChanged;

        ViewModel = new TicketListViewModel(
            contentViewModel,
            ticketlistCommands,
            ticketListCommands,
            _availableWorkflowEventsDatasource,
            _availableStatusesDatasource,_ticketListStatusController.ViewModel,_ticketListActionsController.ViewModel);

        SubscribeForMessages();
        RestoreSelectionChangeEvent();

        AddChildControllers(_ticketHeaderListViewController, _ticketListActionsController,
            _ticketListStatusController);
    }

    /// <summary>
    /// Raised on the UI context with the de-duplicated selected rows. It fires after each debounced
    /// selection change that arrives while no refresh is loading.
    /// </summary>
    internal event EventHandler<TicketSelectionChangedEventArgs> TicketSelectionChanged;
    /// <summary>
    /// Raised only through RaiseTicketKundeLieferantChanged, whose callers supply the prepared
    /// arguments.
    /// </summary>
    internal event EventHandler<TicketAnsprechpartnerChangedEventArgs> TicketKundeLieferantChanged;

    /// <summary>
    /// Mirrors the view model's loading flag. RefreshTicketListAsync sets it, and
    /// HandleTicketSelectionChanged ignores selection changes while it is true.
    /// </summary>
    public bool RefreshIsInProgress
    {
        get => ViewModel.IsTicketsLoading;
        private set => ViewModel.IsTicketsLoading = value;
    }

    /// <summary>
    /// Collects the keys of the selected rows into a set, so duplicate rows yield one key. It then
    /// saves the new status and publishes TicketStatusChangedMessage. This controller is subscribed
    /// to that message, so its HandleTicketStatusChanged also updates the loaded rows.
    /// </summary>
    public async Task UpdateStatusOnSelectedItemsAsync(StatusViewModel status)
    {
        var ticketKeysToUpdate = new HashSet<TicketKey>(_ticketHeaderListViewController.ViewModel.SelectedItems.Select(x => new TicketKey(x.TicketKey)));
        // ConfigureAwait(true) keeps the publish below on the calling UI context.
        await _ticketService.UpdateTicketStatusAsync(ticketKeysToUpdate, status.Key).ConfigureAwait(true);

        _publisher.Publish(new TicketStatusChangedMessage(ticketKeysToUpdate, status.Key, status.Name));
    }

    internal void SetSessionLockInfo(IActiveSessionLock activeSessionLock)
    {
        _ticketListActionsController.SetSessionLockInfo(activeSessionLock);
    }

    internal void HandleSelectedGruppenChanged(IReadOnlyCollection<GruppeModel> selectedGruppen)
    {
        _ticketListActionsController.HandleSelectedGruppenChanged(selectedGruppen);
    }

    /// <summary>
    /// Each subscription id is stored for OnClosing. TicketsChangedCompletelyMessage and
    /// TicketEditedThroughDialogMessage go to two overloads of HandleTicketChangedCompletely. A
    /// saved status management reloads the status choices.
    /// </summary>
    private void SubscribeForMessages()
    {
        _messageBusSubscriptionGuids.Add(_publisher.Subscribe<StatusVerwaltungSavedMessage>(_ =>
        {
            HandleForceRefreshStatuses();
        }));
        _messageBusSubscriptionGuids.Add(_publisher.Subscribe<TicketBearbeiterChangedMessage>(HandleTicketAgentChanged));
        _messageBusSubscriptionGuids.Add(_publisher.Subscribe<TicketMessagesChangedMessage>(HandleTicketMessagesChanged));
        _messageBusSubscriptionGuids.Add(_publisher.Subscribe<TicketPriorityChangedMessage>(HandleTicketPriorityChanged));
        _messageBusSubscriptionGuids.Add(_publisher.Subscribe<TicketStatusChangedMessage>(HandleTicketStatusChanged));
        _messageBusSubscriptionGuids.Add(_publisher.Subscribe<TicketsChangedCompletelyMessage>(HandleTicketChangedCompletely));
        _messageBusSubscriptionGuids.Add(_publisher.Subscribe<TicketEditedThroughDialogMessage>(HandleTicketChangedCompletely));
        _messageBusSubscriptionGuids.Add(_publisher.Subscribe<KontaktErkanntMessage>(HandleAnsprechpartnerErkannt));
    }

    /// <summary>
    /// Any running process makes the status bar visible; none collapses it.
    /// </summary>
    private void OnRunningProcessesChanged(object? sender, bool anyRunningProcesses)
    {
        ViewModel.StatusBarVisibility = anyRunningProcesses ? Visibility.Visible : Visibility.Collapsed;
    }

    /// <summary>
    /// The paperbin flag goes to both the view model and the actions controller.
    /// </summary>
    internal void HandlePaperbinSelectionChanged(bool selectedPaperbinState)
    {
        ViewModel.IsPaperbinViewActive = selectedPaperbinState;
        _ticketListActionsController.HandlePaperbinSelectionChanged(selectedPaperbinState);
    }

    /// <summary>
    /// Refresh function of the status data source. Initialize runs on every call before the
    /// statuses are read, then each status is mapped to a key-and-name view model.
    /// </summary>
    private IEnumerable<StatusViewModel> GetStatuses()
    {
        _statusListAggregate.Initialize();
        return _statusListAggregate.GetStatuses().Select(x => new StatusViewModel(x.GetKey(), x.GetName()));
    }

    /// <summary>
    /// Refresh function of the workflow-event data source. It maps each workflow event to its id
    /// and display name.
    /// </summary>
    private IEnumerable<WorkflowEventViewModel> GetWorkflowEvents()
    {
        return WorkflowService.GetWorkflowEvents().Select(x => new WorkflowEventViewModel(x.Id, x.DisplayName));
    }

    /// <summary>
    /// Common path for the change handlers. The action edits entities in the data source in place;
    /// the forced refresh comes second, so the redrawn rows already show the edited values.
    /// </summary>
    private void ChangeTicketDataAndRefreshVisibleData(Action ticketUpdateAction)
    {
        ticketUpdateAction.Invoke();
        ForceRefreshVisibleData();
    }

    /// <summary>
    /// Used by every handler through ChangeTicketDataAndRefreshVisibleData.
    /// HandleAnsprechpartnerErkannt calls the list controller's method directly.
    /// </summary>
    internal void ForceRefreshVisibleData()
    {
        _ticketHeaderListViewController.ForceRefreshVisibleData();
    }

    /// <summary>
    /// Handles tickets changed outside the list. Every shown field is copied from each aggregate
    /// onto its loaded row. Tickets that are not loaded are skipped by each setter, because
    /// GetVisibleTicketItem returns null for them.
    /// </summary>
    private void HandleTicketChangedCompletely(TicketsChangedCompletelyMessage obj)
    {
        ChangeTicketDataAndRefreshVisibleData(() =>
        {
            SetTicketStatusOnEntities(obj.Tickets);
            UpdateTicketPriorityOnEntities(obj.Tickets);
            SetTicketAgentOnEntities(obj.Tickets);
            SetTicketCustomerOnEntities(obj.Tickets);
            SetTicketMessageCountOnEntities(obj.Tickets);
            // Marks the rows as having unseen changes. The dialog overload below clears this flag
            // instead.
            SetHasUnseenChangesOnTickets(obj.Tickets.Select(ticket => ticket.Key).ToHashSet(), hasUnseenChanges: true);

            SetTicketContentOnEntities(obj.Tickets);
            SetTicketTitleOnEntities(obj.Tickets);
            SetTicketDirectionOnEntities(obj.Tickets);
        });
    }

    /// <summary>
    /// Handles a single ticket saved through the edit dialog. All values come from its change set,
    /// and the unseen-changes flag of its row is set to false.
    /// </summary>
    private void HandleTicketChangedCompletely(TicketEditedThroughDialogMessage obj)
    {
        ChangeTicketDataAndRefreshVisibleData(() =>
        {
            SetTicketStatusOnEntities(obj.TicketChangeSet.Key, obj.TicketChangeSet.Status);
            UpdateTicketPriorityOnEntities(obj.TicketChangeSet.Key, obj.TicketChangeSet.Prioritaet);
            SetTicketAgentOnEntities(obj.TicketChangeSet.Key, obj.TicketChangeSet.Bearbeiter);
            SetTicketCustomerOnEntities(obj.TicketChangeSet.Key, obj.TicketChangeSet.Kunde, obj.TicketChangeSet.Lieferant);
            SetTicketMessageCountOnEntities(obj.TicketChangeSet.Key, obj.TicketChangeSet.MessagesCount);
            SetHasUnseenChangesOnTickets(new HashSet<TicketKey>{obj.TicketChangeSet.Key}, hasUnseenChanges: false);
            SetTicketContentOnEntities(obj.TicketChangeSet.Key, obj.TicketChangeSet.PlainText);
            SetTicketTitleOnEntities(obj.TicketChangeSet.Key, obj.TicketChangeSet.Titel);
        });
    }

    /// <summary>
    /// The title is the subject the user entered on the ticket's initial message.
    /// </summary>
    private void SetTicketTitleOnEntities(ISet<TicketAggregate> tickets)
    {
        foreach (var ticket in tickets)
        {
            GetVisibleTicketItem(ticket.Key)?.SetTitle(ticket.GetInitialMessage().Subject.UserInputSubject);
        }
    }

    private void SetTicketTitleOnEntities(TicketKey ticketKey, string ticketTitel)
    {
        GetVisibleTicketItem(ticketKey)?.SetTitle(ticketTitel);
    }

    /// <summary>
    /// The content is the aggregate's plain-text rendering.
    /// </summary>
    private void SetTicketContentOnEntities(ISet<TicketAggregate> tickets)
    {
        foreach (var ticket in tickets)
        {
            GetVisibleTicketItem(ticket.Key)?.SetContent(ticket.GetPlainTextContent());
        }
    }

    private void SetTicketContentOnEntities(TicketKey ticketKey, string ticketPlainText)
    {
        GetVisibleTicketItem(ticketKey)?.SetContent(ticketPlainText);
    }

    /// <summary>
    /// Only rows currently loaded in the data source are changed.
    /// </summary>
    private void SetHasUnseenChangesOnTickets(ISet<TicketKey> ticketKeys, bool hasUnseenChanges)
    {
        foreach (var ticketKey in ticketKeys)
        {
            GetVisibleTicketItem(ticketKey)?.SetHasUnseenChanges(hasUnseenChanges);
        }
    }

    /// <summary>
    /// Sets the same status key and name on every loaded row listed in the message.
    /// </summary>
    internal void HandleTicketStatusChanged(TicketStatusChangedMessage obj)
    {
        ChangeTicketDataAndRefreshVisibleData(() =>
        {
            SetTicketStatusOnEntities(obj.TicketKeys, obj.StatusKey, obj.StatusName);
        });
    }

    /// <summary>
    /// Applies the first ticket's status to every ticket in the set. The set must not be empty,
    /// since First is called on it.
    /// </summary>
    internal void HandleTicketStatusChanged(ISet<TicketForUi> ticketsForUi)
    {
        ChangeTicketDataAndRefreshVisibleData(() => { SetTicketStatusOnEntities(ticketsForUi.Select(x => x.Key).ToHashSet(), ticketsForUi.First().Status.Key, ticketsForUi.First().Status.Name); });
    }

    /// <summary>
    /// Handles contacts detected for tickets. Customer and supplier keys are each resolved in one
    /// batch call, then each loaded row gets the resolved name and number. It returns early when no
    /// ticket has a contact, and skips unresolved keys and rows that are not loaded. For example,
    /// three tickets where one has a customer found in the lookup and two are not loaded give one
    /// SetCustomer call and one redraw.
    /// </summary>
    private void HandleAnsprechpartnerErkannt(KontaktErkanntMessage obj)
    {
        var ticketsMitAnsprechpartner = obj.TicketsMitKunden.Where(x => x.Kunde != null || x.Lieferant != null).ToList();
        if (!ticketsMitAnsprechpartner.Any())
        {
            return;
        }

        var kundenKeysToResolve = ticketsMitAnsprechpartner.Where(x => x.Kunde != null).Select(x => x.Kunde!)
            .ToList();
        var lieferantenKeysToResolve = ticketsMitAnsprechpartner.Where(x => x.Lieferant != null).Select(x => x.Lieferant!)
            .ToList();

        var customerModelLookup =
            _customerService.GetCustomers(kundenKeysToResolve).ToDictionary(x => x.KundeKey, v => v);
        var supplierModelLookup = LieferantenService.Get(lieferantenKeysToResolve).ToDictionary(x => x.LieferantKey, v => v);
        // Records whether any row changed, so an unchanged list is not redrawn.
        var updated = false;
        foreach (var ticketMitAnsprechpartner in ticketsMitAnsprechpartner)
        {
            var ticketKey = ticketMitAnsprechpartner.Ticket;
            var ticketListEntity = GetVisibleTicketItem(ticketKey);
            if (ticketListEntity == null)
            {
                continue;
            }

            if (ticketMitAnsprechpartner.Kunde != null
                && customerModelLookup.TryGetValue(ticketMitAnsprechpartner.Kunde, out var resolvedKunde))
            {
                ticketListEntity.SetCustomer(ticketMitAnsprechpartner.Kunde.kKunde,
                    _kontaktModelDisplayNameResolver.GetDisplayName(resolvedKunde), resolvedKunde.Nummer);
                updated = true;
            }

            if (ticketMitAnsprechpartner.Lieferant != null
                && supplierModelLookup.TryGetValue(ticketMitAnsprechpartner.Lieferant, out var resolvedLieferant))
            {
                ticketListEntity.SetLieferant(ticketMitAnsprechpartner.Lieferant.kLieferant,
                    _kontaktModelDisplayNameResolver.GetDisplayName(resolvedLieferant), resolvedLieferant.Nummer);
                updated = true;
            }

        }

        if (updated)
        {
            _ticketHeaderListViewController.ForceRefreshVisibleData();
        }
    }

    private void SetTicketStatusOnEntities(ISet<TicketKey> tickets, StatusKey statusKey, string statusName)
    {
        foreach (var ticketKey in tickets)
        {
            GetVisibleTicketItem(ticketKey)?.SetStatus(statusKey, statusName);
        }
    }

    /// <summary>
    /// Key and name come from each aggregate's own status.
    /// </summary>
    private void SetTicketStatusOnEntities(ISet<TicketAggregate> tickets)
    {
        foreach (var ticket in tickets)
        {
            GetVisibleTicketItem(ticket.Key)?.SetStatus(ticket.Status.Key, ticket.Status.Name);
        }
    }

    private void SetTicketStatusOnEntities(TicketKey key, StatusModel status)
    {
        GetVisibleTicketItem(key)?.SetStatus(status.Key, status.Name);
    }

    /// <summary>
    /// Applies the message's new priority to the listed tickets, then redraws.
    /// </summary>
    private void HandleTicketPriorityChanged(TicketPriorityChangedMessage obj)
    {
        ChangeTicketDataAndRefreshVisibleData(() =>
        {
            UpdateTicketPriorityOnEntities(obj.TicketKeys, obj.NewPriority);
        });
    }

    private void UpdateTicketPriorityOnEntities(ISet<TicketAggregate> tickets)
    {
        foreach (var ticket in tickets)
        {
            GetVisibleTicketItem(ticket.Key)?.SetPriority(ticket.Priority);
        }
    }

    private void UpdateTicketPriorityOnEntities(TicketKey ticketKey, TicketPriority prio)
    {
        GetVisibleTicketItem(ticketKey)?.SetPriority(prio);
    }

    /// <summary>
    /// Unlike the other setters, this scans the whole data source once for matching ids instead of
    /// looking up each key. Each key is cast to TicketSystemKey, and its identifier is narrowed to
    /// int to compare with the entity's TicketKey. The cast throws for a key of another type.
    /// </summary>
    private void UpdateTicketPriorityOnEntities(ISet<TicketKey> ticketKeys, TicketPriority newPriority)
    {
        var ticketIdsToUpdate = new HashSet<int>(
            ticketKeys.Select(x => (int)((TicketSystemKey)x).Identifier));

        // ToList collects the matches before any of them is changed.
        foreach (var entity in _ticketHeaderListViewController.DataSource
                     .Where(x => ticketIdsToUpdate.Contains(x.TicketKey)).ToList())
        {
            entity.SetPriority(newPriority);
        }
    }

    /// <summary>
    /// Updates the message count and the newest message's direction for each loaded ticket in the
    /// message.
    /// </summary>
    private void HandleTicketMessagesChanged(TicketMessagesChangedMessage obj)
    {
        ChangeTicketDataAndRefreshVisibleData(() =>
        {
            SetTicketMessageCountOnEntities(obj.Tickets);
            SetTicketDirectionOnEntities(obj.Tickets);
        });
    }

    /// <summary>
    /// Same update for tickets passed in directly rather than through the hub.
    /// </summary>
    internal void HandleTicketMessagesChanged(ISet<TicketForUi> ticketsForUi)
    {
        ChangeTicketDataAndRefreshVisibleData(() =>
        {
            SetTicketMessageCountOnEntities(ticketsForUi);
            SetTicketDirectionOnEntities(ticketsForUi);
        });
    }

    private void SetTicketMessageCountOnEntities(ISet<TicketForUi> tickets)
    {
        foreach (var ticket in tickets)
        {
            GetVisibleTicketItem(ticket.Key)?.SetMessageCount(ticket.Messages.Count);
        }
    }

    /// <summary>
    /// Direction is taken from the message with the latest Erstelldatum.
    /// </summary>
    private void SetTicketDirectionOnEntities(ISet<TicketForUi> tickets)
    {
        foreach (var ticket in tickets)
        {
            GetVisibleTicketItem(ticket.Key)
                ?.SetMessageDirection(ticket.Messages.MaxBy(x => x.Erstelldatum).Richtung);
        }
    }

    /// <summary>
    /// Same rule for aggregates, using the latest CreationDate.
    /// </summary>
    private void SetTicketDirectionOnEntities(ISet<TicketAggregate> tickets)
    {
        foreach (var ticket in tickets)
        {
            GetVisibleTicketItem(ticket.Key)
                ?.SetMessageDirection(ticket.Messages.MaxBy(x => x.CreationDate).Direction);
        }
    }

    private void SetTicketMessageCountOnEntities(ISet<TicketAggregate> tickets)
    {
        foreach (var ticket in tickets)
        {
            GetVisibleTicketItem(ticket.Key)?.SetMessageCount(ticket.Messages.Count);
        }
    }

    private void SetTicketMessageCountOnEntities(TicketKey ticketKey, int messageCount)
    {
        GetVisibleTicketItem(ticketKey)?.SetMessageCount(messageCount);
    }

    /// <summary>
    /// Writes customer and supplier every time, even when the aggregate has none. A null contact
    /// sets a null key, an empty number and the resolver's name for null.
    /// </summary>
    private void SetTicketCustomerOnEntities(ISet<TicketAggregate> tickets)
    {
        foreach (var ticket in tickets)
        {
            var entity = GetVisibleTicketItem(ticket.Key);
            var kunde = ticket.Kunde;
            entity?.SetCustomer(kunde?.KundeKey.kKunde, _kontaktModelDisplayNameResolver.GetDisplayName(kunde), kunde?.Nummer ?? string.Empty);

            var lieferant = ticket.Lieferant;

            entity?.SetLieferant(lieferant?.LieferantKey.kLieferant, _kontaktModelDisplayNameResolver.GetDisplayName(lieferant), lieferant?.Nummer ?? string.Empty);
        }
    }

    /// <summary>
    /// Dialog overload. A null kunde or lieferant clears that contact on the row in the same way.
    /// </summary>
    private void SetTicketCustomerOnEntities(TicketKey key, EditTicketKunde? kunde, EditTicketLieferant? lieferant)
    {
        var entity = GetVisibleTicketItem(key);
        entity?.SetCustomer(kunde?.KundeKey.kKunde, _kontaktModelDisplayNameResolver.GetDisplayName(kunde), kunde?.Nummer ?? string.Empty);

        entity?.SetLieferant(lieferant?.Key.kLieferant, _kontaktModelDisplayNameResolver.GetDisplayName(lieferant), lieferant?.Nummer ?? string.Empty);
    }

    /// <summary>
    /// Sets the message's new agent on each loaded row, or clears it when NeuerBearbeiter is null.
    /// </summary>
    internal void HandleTicketAgentChanged(TicketBearbeiterChangedMessage obj)
    {
        ChangeTicketDataAndRefreshVisibleData(() =>
        {
            SetTicketAgentOnEntities(obj.TicketKeys, obj.NeuerBearbeiter);
        });
    }

    /// <summary>
    /// Returns on an empty set before First is reached. The first ticket's Bearbeiter is applied to
    /// every ticket in the set; a null Bearbeiter clears the agent on all of them.
    /// </summary>
    internal void HandleTicketAgentChanged(ISet<TicketForUi> ticketsForUi)
    {
        if (ticketsForUi.IsEmpty())
        {
            return;
        }

        ChangeTicketDataAndRefreshVisibleData(() =>
        {
            var ticketForUi = ticketsForUi.First();
            SetTicketAgentOnEntities(ticketsForUi.Select(ticketForUi => ticketForUi.Key).ToHashSet(),
                ticketForUi.Bearbeiter != null ? new User(ticketForUi.Bearbeiter.Key, ticketForUi.Bearbeiter.Name) : null
            );
        });
    }

    /// <summary>
    /// Returns on an empty set. The date set on every ticket is the latest Empfangsdatum among the
    /// first ticket's messages. For example, if that ticket has an earlier and a later received
    /// message, all tickets get the later one's date.
    /// </summary>
    internal void HandleTicketLetztesDatumChanged(ISet<TicketForUi> ticketsForUi)
    {
        if (ticketsForUi.IsEmpty())
        {
            return;
        }

        ChangeTicketDataAndRefreshVisibleData(() =>
        {
            var ticketForUi = ticketsForUi.First();
            HandleTicketLetztesDatumChanged(ticketsForUi.Select(ticketForUi => ticketForUi.Key).ToHashSet(),
                ticketForUi.Messages.MaxBy(nachricht => nachricht.Empfangsdatum).Empfangsdatum);
        });
    }

    /// <summary>
    /// Applies one date to each loaded row in the set.
    /// </summary>
    internal void HandleTicketLetztesDatumChanged(ISet<TicketKey> ticketKeys, DateTime date)
    {
        foreach (var ticketKey in ticketKeys)
        {
            GetVisibleTicketItem(ticketKey)?.SetLetztesDatum(date);
        }
    }

    /// <summary>
    /// A null agent clears the row's agent id and sets an empty name. Otherwise id and name come
    /// from the user.
    /// </summary>
    internal void SetTicketAgentOnEntities(ISet<TicketKey> ticketKeys, User? neuerBearbeiter)
    {
        foreach (var ticketKey in ticketKeys)
        {
            var ticket = GetVisibleTicketItem(ticketKey);

            if (neuerBearbeiter is null)
            {
                ticket?.SetAgent(null, string.Empty);
            }
            else
            {
                ticket?.SetAgent(neuerBearbeiter.Key.kBenutzer, neuerBearbeiter.Name); 
            }
        }
    }

    /// <summary>
    /// Tickets without an AgentModel keep the row's current agent, so this overload never clears an
    /// agent.
    /// </summary>
    internal void SetTicketAgentOnEntities(ISet<TicketAggregate> tickets)
    {
        foreach (var ticket in tickets)
        {
            var ticketListEntity = GetVisibleTicketItem(ticket.Key);
            if (ticket.AgentModel is not null)
            {
                ticketListEntity?.SetAgent(ticket.AgentModel.Key.kBenutzer, ticket.AgentModel.Name);
            }
        }
    }

    /// <summary>
    /// A null bearbeiter returns with no change, so the row keeps its current agent.
    /// </summary>
    internal void SetTicketAgentOnEntities(TicketKey key, User? bearbeiter)
    {
        var entity = GetVisibleTicketItem(key);
        if (bearbeiter is null)
        {
            return;
        }

        entity?.SetAgent(bearbeiter.Key.kBenutzer, bearbeiter.Name);
    }

    /// <summary>
    /// Refresh function behind the list's data source. It returns no rows when the current token is
    /// already cancelled. Filter and sorting are copied into locals first. A database context is
    /// created per call and disposed after the query. Before any token source exists, the query
    /// runs with a token that cannot be cancelled.
    /// </summary>
    private async Task<IEnumerable<TicketlisteEntity>> GetTicketsAsync()
    {
        if (_currentCancellationTokenSource?.IsCancellationRequested == true)
        {
            return Enumerable.Empty<TicketlisteEntity>();
        }

        var ticketFilter = _currentTicketFilter;
        var currentTicketSorting = _currentTicketSorting;

        using ITicketsystemEntityContext context = _ticketlisteModel.CreateContext();
        return await _ticketlisteModel.FilterTicketlisteAsync(context, ticketFilter, currentTicketSorting, _gelesenmodus,
                _userAccountService.CurrentUser.BenutzerKey, _currentCancellationTokenSource?.Token ?? default)
            .ConfigureAwait(false);
    }

    /// <summary>
    /// Finds a loaded row by ticket identifier with a linear scan of the data source. It returns
    /// null for tickets that are not loaded, and every setter uses that to skip them.
    /// </summary>
    internal TicketlisteEntity? GetVisibleTicketItem(TicketKey objTicketKey)
    {
        return _ticketHeaderListViewController.DataSource.FirstOrDefault(x => x.TicketKey == objTicketKey.Identifier);
    }

    /// <summary>
    /// Disposing the subscription ends selection notifications; a null subscription is ignored.
    /// </summary>
    private void SuspendSelectionChangedEvent()
    {
        _ticketSelectionSubscription?.Dispose();
    }

    /// <summary>
    /// Disposes any earlier subscription first, so at most one is active. It then subscribes to the
    /// list's selection changes, debounced by SelectionThrottleMilliseconds and moved onto the UI
    /// context before HandleTicketSelectionChanged runs.
    /// </summary>
    private void RestoreSelectionChangeEvent()
    {
        SuspendSelectionChangedEvent();

        _ticketSelectionSubscription = _ticketHeaderListViewController.WhenSelectionChanged
            .InstantDebounce(TimeSpan.FromMilliseconds(SelectionThrottleMilliseconds))
            .ObserveOn(_uiSynchronizationContext).Subscribe(HandleTicketSelectionChanged);
    }

    /// <summary>
    /// Cancels any earlier initialization's token and starts the child initializations, both
    /// data-source loads and the base initialization concurrently. It resumes on the caller's
    /// context once all of them finish.
    /// </summary>
    protected override async Task OnInitializeAsync()
    {
        _initializeCancellationTokenSource?.Cancel();
        _initializeCancellationTokenSource = new CancellationTokenSource();
        await Task.WhenAll(_ticketListActionsController.InitializeAsync(),
                _availableWorkflowEventsDatasource.RefreshDataAsync(_initializeCancellationTokenSource.Token),
                _availableStatusesDatasource.RefreshDataAsync(_initializeCancellationTokenSource.Token),
                _ticketListStatusController.InitializeAsync(),base.OnInitializeAsync())
            .ConfigureAwait(true);
    }

    /// <summary>
    /// Reloads the status choices using the initialization token. The returned task is not awaited,
    /// so the handler returns before the reload finishes.
    /// </summary>
    private void HandleForceRefreshStatuses()
    {
        _availableStatusesDatasource.RefreshDataAsync(_initializeCancellationTokenSource.Token).ConfigureAwait(true);
    }

    /// <summary>
    /// Ignores selection changes while a refresh is loading. Otherwise rows are de-duplicated by
    /// TicketKey, keeping the first of each. For example, rows for tickets 5, 5 and 8 give two
    /// tickets, which enables responding to multiple.
    /// </summary>
    private void HandleTicketSelectionChanged(ItemSelectionChangedEventArgs<TicketlisteEntity> obj)
    {
        if (RefreshIsInProgress)
        {
            return;
        }

        var uniqueSelectedTickets =
            new HashSet<TicketlisteEntity>(obj.ItemsSelectedAfter.DistinctBy(x => x.TicketKey).ToList());

        ViewModel.AllowRespondToMultiple = uniqueSelectedTickets.Count > 1;

        RaiseTicketSelectionChanged(uniqueSelectedTickets);
    }

    private void RaiseTicketSelectionChanged(ISet<TicketlisteEntity> tickets)
    {
        TicketSelectionChanged?.Invoke(this, new TicketSelectionChangedEventArgs(tickets));
    }

    /// <summary>
    /// Responds only when the default output channel check reports true in its first element; the
    /// second element is ignored. Selected rows become a key set, so duplicates collapse.
    /// </summary>
    internal void RespondToSelectedTickets()
    {
        var (outputChannelIds, _) = _ensureOutputChannelExistsService.DefaultOutputChannelAvailable(true);
        if (outputChannelIds)
        {
            _respondToMultipleTicketsUiService.RespondToSelectedTickets(new HashSet<TicketKey>(_ticketHeaderListViewController.ViewModel.SelectedItems
                .Select(x => new TicketKey(x.TicketKey))));
        }
    }

    /// <summary>
    /// Base disposal runs first, then both token sources are disposed and the selection
    /// subscription is ended.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        _initializeCancellationTokenSource?.Dispose();
        _currentCancellationTokenSource?.Dispose();
        SuspendSelectionChangedEvent();
    }

    /// <summary>
    /// Starts a new load of the list. It replaces the filter and sorting fields read by
    /// GetTicketsAsync, stores a fresh token source as the current one, sets the loading flag and
    /// refreshes the list view with its cache cleared.
    /// </summary>
    internal async Task RefreshTicketListAsync(string currentFilterString, IList<GruppeModel> selectedGruppen,
        FilterModel selectedFilter, IList<TicketListQuickFilter> selectedQuickFilter, bool paperbinRequested,
        SortingColumn sortingCriteriaSelectedSortingColumn, SortingDirection sortingCriteriaSelectedSortingDirection)
    {
        // A request made while a refresh is in progress cancels that refresh and loads with its
        // own filter. The previous token is cancelled before the filter fields are replaced, so a
        // query still running on the old token returns nothing.
        _currentCancellationTokenSource?.Cancel(false);
        _currentTicketFilter = new TicketlisteFilter(selectedGruppen, currentFilterString, selectedFilter,
            selectedQuickFilter, paperbinRequested, _userAccountService.CurrentUser);
        _currentTicketSorting =
            new TicketlisteSorting(sortingCriteriaSelectedSortingColumn, sortingCriteriaSelectedSortingDirection);

        // The local copy keeps this call's source for the catch filter and the finally check, even
        // after a newer call replaces the field.
        var cancellationTokenSource = new CancellationTokenSource();
        _currentCancellationTokenSource = cancellationTokenSource;
        // Set before the refresh, so selection changes raised while rows reload are ignored.
        RefreshIsInProgress = true;

        try
        {
            // Because of ConfigureAwait(false), the finally block may run off the UI thread and
            // set the loading flag there.
            await _ticketHeaderListViewController.RefreshDataAsync(clearCacheBeforeRefresh: true,
                    cancellationTokenSource.Token)
                .ConfigureAwait(false);
        }
        catch (OperationCanceledException) when (cancellationTokenSource.IsCancellationRequested)
        {
            // Superseded by a newer refresh, which shows its own rows.
        }
        finally
        {
            // The loading flag is reset in finally, so a failed refresh does not leave selection
            // handling blocked. Only the newest refresh resets it; a superseded one ends while the
            // newer one still loads.
            if (_currentCancellationTokenSource == cancellationTokenSource)
            {
                RefreshIsInProgress = false;
            }
        }
    }

    /// <summary>
    /// Closes this controller and the status controller, then removes every stored hub subscription
    /// and the running-process handler.
    /// </summary>
    protected override void OnClosing()
    {
        Close();
        _ticketListStatusController.Close();
        foreach (var subscription in _messageBusSubscriptionGuids)
        {
            _publisher.Unsubscribe(subscription);
        }

        _ticketListStatusController.RunningProcessesChanged -= OnRunningProcessesChanged;
    }

    /// <summary>
    /// Runs the workflow event for the TicketKey values of all selected rows.
    /// </summary>
    internal void InvokeWorkflowOnSelectedItems(WorkflowEventViewModel parameter)
    {
        _workflowDispatcherCoreConnector.ExecuteWorkflowEvent(parameter.Id,
            _ticketHeaderListViewController.ViewModel.SelectedItems.Select(x => x.TicketKey));
    }

    /// <summary>
    /// Also true for an empty selection, since All over no items returns true.
    /// </summary>
    internal bool AreAllSelectedItemsNotInPaperbin()
    {
        return _ticketHeaderListViewController.ViewModel.SelectedItems.All(x => !x.IsInPaperbin);
    }

    /// <summary>
    /// Only the first id is selected, even when several are given, and an empty list does nothing.
    /// The row is looked up on the UI thread by its TicketKey field value.
    /// </summary>
    internal void SelectTickets(IList<int> tickets)
    {
        if (!tickets.Any())
        {
            return;
        }

        ExecuteAction.OnUIThread(() =>
        {
            _ticketHeaderListViewController.SelectItemByVisibleFieldValue("TicketKey", tickets.First());
        });
    }

    /// <summary>
    /// Removes the given rows from the list view's data.
    /// </summary>
    internal void RemoveTicketlisteEntities(List<TicketlisteEntity> ticketlisteEntities)
    {
        _ticketHeaderListViewController.RemoveRange(ticketlisteEntities);
    }

    internal void RaiseTicketKundeLieferantChanged(TicketAnsprechpartnerChangedEventArgs ticketAnsprechpartnerChangedEventArgs)
    {
        TicketKundeLieferantChanged?.Invoke(this, ticketAnsprechpartnerChangedEventArgs);
    }

    /// <summary>
    /// Returns a row only when exactly one is selected; no selection or several selected rows give
    /// null.
    /// </summary>
    internal TicketlisteEntity? GetSelectedTicket()
    {
        return _ticketHeaderListViewController.ViewModel.SelectedItems.Count != 1 ? null : _ticketHeaderListViewController.ViewModel.SelectedItems.First();
    }

    /// <summary>
    /// The list view is cleared on the UI thread.
    /// </summary>
    internal void UnselectAll()
    {
        ExecuteAction.OnUIThread(() => _ticketHeaderListViewController.UnSelectAll());
    }

    /// <summary>
    /// The stored read mode is used by the next GetTicketsAsync call. Setting it does not refresh
    /// the list by itself.
    /// </summary>
    internal void SetTicketGelesenmodus(TicketGelesenmodus ticketGelesenmodus)
    {
        _gelesenmodus = ticketGelesenmodus;
    }
}
