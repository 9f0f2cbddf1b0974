/*
 * Drives a ticket list. Its rows are loaded by a list view controller whose data source calls back
 * into a filtered, sorted query, and loaded rows are kept in step with ticket changes announced on
 * a message hub or pushed in by other controllers. RefreshTicketListAsync stores the filter, the
 * sorting and a cancellation source in fields that GetTicketsAsync reads when the list view
 * refreshes, and each new refresh cancels the one before. Change handlers find each affected row
 * among the loaded rows by ticket identifier, update it in place, then force the visible rows to
 * redraw; tickets that are not loaded are skipped. Selection changes are debounced, moved to the
 * UI dispatcher, ignored while a load runs and re-raised as TicketSelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Keys;
using CYLATRO.Mvvm.Command;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Extensions;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.CoreConnector.Contracts.Shared;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.Selection;
using CYLATRO.Wawi.Organizer.Ticket.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.ApplicationServices;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.MultiWawiSynchronization;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Workflow;
using CYLATRO.Wawi.Organizer.Ticket.Core.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;
using CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.EntityFramework;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListActions;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListStatus;
using CYLATRO.Wawi.UserManagement.Contracts;
using ITicketHeaderModel = CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist.TicketlisteEntity;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList
{
	/// <summary>
	/// Owns three child controllers (list view, actions, status bar) and composes their view models
	/// into one TicketListViewModel; the hub subscriptions it opens in the constructor are closed
	/// again in OnClosing.
	/// </summary>
	public sealed class TicketListController : WawiContentControllerBase<TicketListViewModel>
	{
		/// <summary>
		/// Debounce window for selection changes, in milliseconds; with 300, a burst of selection
		/// events closer together than that is passed through InstantDebounce as one stream item
		/// rather than handled one by one.
		/// </summary>
		internal const int SelectionThrottleMilliseconds = 300;

		private readonly IMessageHub                                                                    _publisher;
		private readonly IWorkflowDispatcherCoreConnector                                                _workflowDispatcherCoreConnector;
		private readonly IUserAccountService                                                             _userAccountService;
		private readonly IRespondToMultipleTicketsUiService                                             _respondToMultipleTicketsUiService;
		private readonly IListViewController<TicketlisteEntity>                                         _ticketHeaderListViewController;
		/// <summary>
		/// Subscription tokens returned by the hub, kept so that OnClosing can unsubscribe each
		/// one.
		/// </summary>
		private readonly List<Guid>                                                                     _messageBusSubscriptionGuids = new List<Guid>();
		private readonly ITicketlisteModel                                                              _ticketlisteModel;
		private readonly ObservableDataSource<WorkflowEventViewModel>                                   _availableWorkflowEventsDatasource;
		private readonly TicketService                                                                  _ticketService;
		private readonly TicketListActionsController                                                    _ticketListActionsController;
		private readonly ObservableDataSource<StatusViewModel>                                          _availableStatusesDatasource;
		private readonly StatusListAggregate                                                            _statusListAggregate;
		private readonly TicketListStatusViewController                                                 _ticketListStatusController;
		/// <summary>
		/// The live selection subscription; disposing it stops selection handling until
		/// RestoreSelectionChangeEvent subscribes again.
		/// </summary>
		private          IDisposable                                                                    _ticketSelectionSubscription;
		private readonly EnsureOutputChannelExistsService                                               _ensureOutputChannelExistsService;
		private readonly KontaktModelDisplayNameResolver                                                _kontaktModelDisplayNameResolver;
		/// <summary>
		/// Read by GetTicketsAsync on the next query only; setting it does not start a refresh by
		/// itself.
		/// </summary>
		private          TicketGelesenmodus                                                             _gelesenmodus;
		private readonly ICustomerService                                                               _customerService;
		/// <summary>
		/// Written by RefreshTicketListAsync and read by GetTicketsAsync when the list view calls
		/// its refresh function, so the query always uses the filter of the latest refresh request.
		/// </summary>
		private          TicketlisteFilter                                                              _currentTicketFilter;
		private          TicketlisteSorting                                                             _currentTicketSorting;
		/// <summary>
		/// Belongs to the newest refresh; RefreshTicketListAsync cancels it when it is replaced,
		/// and GetTicketsAsync checks it before querying.
		/// </summary>
		private          CancellationTokenSource                                                        _currentCancellationTokenSource;
		/// <summary>
		/// Created in OnInitializeAsync and shared by the status and workflow event loads,
		/// including the status reload in HandleForceRefreshStatuses.
		/// </summary>
		private          CancellationTokenSource                                                        _initializeCancellationTokenSource;
		internal event EventHandler<TicketSelectionChangedEventArgs>      TicketSelectionChanged;
		internal event EventHandler<TicketAnsprechpartnerChangedEventArgs> TicketKundeLieferantChanged;

		/// <summary>
		/// Wires the list view data source to GetTicketsAsync, builds the context menu commands and
		/// the actions and status controllers, then subscribes to the hub and registers the child
		/// controllers; no tickets are loaded here.
		/// </summary>
		internal TicketListController(IRespondToMultipleTicketsUiService respondToMultipleTicketsUiService,
			IMessageHub publisher,
			IWorkflowDispatcherCoreConnector workflowDispatcherCoreConnector, IUserAccountService userAccountService,
			IListViewController<TicketlisteEntity> ticketHeaderListViewController, IDialogWindowService dialogWindowService,
			ITicketlisteModel ticketlisteModel, SetTicketToReadCommand setTicketToReadCommand,
			SetTicketToUnreadCommand setTicketToUnreadCommand, AsyncCommand forceInputChannelRefreshCommand,
			TicketListCommands ticketlistCommands, TicketService ticketService, IMessageWindowService messageWindowService,
			IVorgangserkennungWorker vorgangserkennungWorker, EnsureOutputChannelExistsService ensureOutputChannelExistsService,
			CreateOrEditTicketDialogService createOrEditTicketDialogService, IDeleteTicketsService deleteTicketsService,
			ITicketPaperbinService ticketPaperbinService, ICustomerService customerService)
		{
			_respondToMultipleTicketsUiService = respondToMultipleTicketsUiService;
			_ticketHeaderListViewController    = ticketHeaderListViewController;
			// From here on, every list view refresh runs GetTicketsAsync, which depends on the
			// filter fields set by RefreshTicketListAsync.
			_ticketHeaderListViewController.DataSource =
				ObservableDataSource<TicketlisteEntity>.CreateWithAsyncRefreshFunction(GetTicketsAsync);
			_ticketlisteModel                 = ticketlisteModel;
			_ticketService                    = ticketService;
			_ensureOutputChannelExistsService = ensureOutputChannelExistsService;
			_customerService                  = customerService;
			_statusListAggregate              = new StatusListAggregate();

			_availableStatusesDatasource = new ObservableDataSource<StatusViewModel>(GetStatuses);
			_publisher                   = publisher;
			_workflowDispatcherCoreConnector = workflowDispatcherCoreConnector;
			_userAccountService              = userAccountService;
			_kontaktModelDisplayNameResolver = new KontaktModelDisplayNameResolver();

			_availableWorkflowEventsDatasource = new ObservableDataSource<WorkflowEventViewModel>(GetWorkflowEvents);
			// The list view's own view model is read here and becomes part of the composite
			// TicketListViewModel built below.
			var ticketListViewModel = _ticketHeaderListViewController.ViewModel;
			var ticketListContextMenuCommands = new TicketListContextMenuCommands(this, setTicketToReadCommand, setTicketToUnreadCommand, messageWindowService,
				publisher, ticketService, userAccountService, dialogWindowService, vorgangserkennungWorker, deleteTicketsService,
				ticketPaperbinService, customerService);
			_ticketListActionsController = new TicketListActionsController(ticketListContextMenuCommands.MoveTicketsToPaperbinCommand,
				_availableWorkflowEventsDatasource, ticketListContextMenuCommands.InvokeWorkflowCommand, forceInputChannelRefreshCommand,
				ticketListContextMenuCommands.MoveTicketsOutOfPaperbinCommand, ticketListContextMenuCommands.DeleteTicketsFromPaperbinCommand,
				createOrEditTicketDialogService);
			_ticketListStatusController = new TicketListStatusViewController(publisher, messageWindowService);
			// Detached again in OnClosing.
			_ticketListStatusController.RunningProcessesChanged += OnRunningProcessesChanged;

			ViewModel = new TicketListViewModel(ticketListViewModel, ticketlistCommands, ticketListContextMenuCommands,
				_availableWorkflowEventsDatasource, _availableStatusesDatasource, _ticketListStatusController.ViewModel,
				_ticketListActionsController.ViewModel);
			
			// Subscribed before the child controllers are added, so change messages are handled
			// from construction on, even before the first load; handlers then find no rows and
			// change nothing.
			SubscribeForMessages();
			
			AddChildControllers(_ticketHeaderListViewController, _ticketListActionsController, _ticketListStatusController);
		}

		/// <summary>
		/// Backed by the view model's IsTicketsLoading, so the loading indicator and
		/// HandleTicketSelectionChanged read the same flag.
		/// </summary>
		public bool RefreshIsInProgress
		{
			get { return ViewModel.IsTicketsLoading; }
			private set { ViewModel.IsTicketsLoading = value; }
		}

		/// <summary>
		/// Collects the selected rows' keys into a set, so duplicate rows give one key, updates
		/// them through the ticket service, then publishes the change; this controller is
		/// subscribed to TicketStatusChangedMessage too, so its own rows are updated by
		/// HandleTicketStatusChanged.
		/// </summary>
		public async Task UpdateStatusOnSelectedItemsAsync(StatusViewModel status)
		{
			var ticketKeysToUpdate =
				new HashSet<TicketKey>(_ticketHeaderListViewController.ViewModel.SelectedItems.Select(x => new TicketKey(x.TicketKey)));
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

		private void SubscribeForMessages()
		{
			// A saved status administration reloads the status list offered in the UI rather than
			// touching rows.
			_messageBusSubscriptionGuids.Add(_publisher.Subscribe<StatusVerwaltungSavedMessage>(x => HandleForceRefreshStatuses()));
			_messageBusSubscriptionGuids.Add(_publisher.Subscribe<TicketBearbeiterChangedMessage>(HandleTicketAgentChanged));
			_messageBusSubscriptionGuids.Add(_publisher.Subscribe<TicketMessagesChangedMessage>(HandleTicketMessagesChanged));
			_messageBusSubscriptionGuids.Add(_publisher.Subscribe<TicketPriorityChangedMessage>(HandleTicketPriorityChanged));
			_messageBusSubscriptionGuids.Add(_publisher.Subscribe<TicketStatusChangedMessage>(HandleTicketStatusChanged));
			// Both the full change message and the dialog edit message go to overloads of
			// HandleTicketChangedCompletely, which differ in where they read the new values from.
			_messageBusSubscriptionGuids.Add(_publisher.Subscribe<TicketsChangedCompletelyMessage>(HandleTicketChangedCompletely));
			_messageBusSubscriptionGuids.Add(_publisher.Subscribe<TicketEditedThroughDialogMessage>(HandleTicketChangedCompletely));
			_messageBusSubscriptionGuids.Add(_publisher.Subscribe<KontaktErkanntMessage>(HandleAnsprechpartnerErkannt));
		}

		private void OnRunningProcessesChanged(object sender, bool anyRunningProcesses)
		{
			// Shows the status bar only while the status controller reports running processes.
			ViewModel.StatusBarVisibility = anyRunningProcesses ? Visibility.Visible : Visibility.Collapsed;
		}

		internal void HandlePaperbinSelectionChanged(bool selectedPaperbinState)
		{
			ViewModel.IsPaperbinViewActive = selectedPaperbinState;
			_ticketListActionsController.HandlePaperbinSelectionChanged(selectedPaperbinState);
		}

		/// <summary>
		/// Loader for the status data source: initializes the aggregate on each call, so every
		/// refresh reads statuses again, then maps each to a key and name pair.
		/// </summary>
		private IEnumerable<StatusViewModel> GetStatuses()
		{
			_statusListAggregate.Initialize();
			return _statusListAggregate.GetStatuses().Select(x => new StatusViewModel(x.StatusKey,x.Name));
		}

		private IEnumerable<WorkflowEventViewModel> GetWorkflowEvents()
		{
			return WorkflowService.GetWorkflowEvents().Select(x => new WorkflowEventViewModel(x.Id, x.DisplayName));
		}

		/// <summary>
		/// Runs the row updates first and only then forces a redraw, so the visible list shows the
		/// changed values; every change handler goes through here.
		/// </summary>
		private void ChangeTicketDataAndRefreshVisibleData(Action ticketUpdateAction)
		{
			ticketUpdateAction();
			ForceRefreshVisibleData();
		}

		internal void ForceRefreshVisibleData()
		{
			_ticketHeaderListViewController.ForceRefreshVisibleData();
		}

		/// <summary>
		/// Copies status, priority, agent, Kunde and Lieferant, message count, content, title and
		/// message direction from each aggregate onto its loaded row, and marks those rows as
		/// having unseen changes.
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
				SetHasUnseenChangesOnTickets(obj.Tickets.Select(ticket => ticket.Key).ToHashSet(), true);
				SetTicketContentOnEntities(obj.Tickets);
				SetTicketTitleOnEntities(obj.Tickets);
				SetTicketDirectionOnEntities(obj.Tickets);
			});
		}

		/// <summary>
		/// Same path for a single ticket edited in the dialog, with values taken from its change
		/// set; unseen changes are set to false for that row.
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
				SetHasUnseenChangesOnTickets(new HashSet<TicketKey>() { obj.TicketChangeSet.Key }, false);
				SetTicketContentOnEntities(obj.TicketChangeSet.Key, obj.TicketChangeSet.PlainText);
				SetTicketTitleOnEntities(obj.TicketChangeSet.Key, obj.TicketChangeSet.Titel);
			});
		}

		private void SetTicketTitleOnEntities(ISet<TicketAggregate> tickets)
		{
			foreach (var ticketAggregate in tickets)
			{
				// The title comes from the user input subject of the ticket's initial message.
				GetVisibleTicketItem(ticketAggregate.Key)?.SetTitle(ticketAggregate.GetInitialMessage().Subject.UserInputSubject);
			}
		}

		private void SetTicketTitleOnEntities(TicketKey ticketKey, string ticketTitel)
		{
			GetVisibleTicketItem(ticketKey)?.SetTitle(ticketTitel);
		}

        private void SetTicketContentOnEntities(ISet<TicketAggregate> tickets)
		{
			foreach (var ticketAggregate in tickets)
			{
				GetVisibleTicketItem(ticketAggregate.Key)?.SetContent(ticketAggregate.GetPlainTextContent());
			}
		}

		private void SetTicketContentOnEntities(TicketKey ticketKey, string ticketPlainText)
		{
			GetVisibleTicketItem(ticketKey)?.SetContent(ticketPlainText);
		}

		/// <summary>
		/// Applies one flag value to every listed ticket that is loaded; unknown keys are skipped.
		/// </summary>
		private void SetHasUnseenChangesOnTickets(ISet<TicketKey> ticketKeys, bool hasUnseenChanges)
		{
			foreach (var ticketKey in ticketKeys)
			{
				GetVisibleTicketItem(ticketKey)?.SetHasUnseenChanges(hasUnseenChanges);
			}
		}

		internal void HandleTicketStatusChanged(TicketStatusChangedMessage obj)
		{
			ChangeTicketDataAndRefreshVisibleData(() => { SetTicketStatusOnEntities(obj.TicketKeys, obj.StatusKey, obj.StatusName); });
		}

		/// <summary>
		/// Every listed ticket gets the status of the first one, so callers pass a non-empty set of
		/// tickets that share a status; First throws InvalidOperationException on an empty set.
		/// </summary>
		internal void HandleTicketStatusChanged(ISet<TicketForUi> ticketsForUi)
		{
			ChangeTicketDataAndRefreshVisibleData(() => SetTicketStatusOnEntities(ticketsForUi.Select(x => x.Key).ToHashSet(),
				ticketsForUi.First().Status.Key, ticketsForUi.First().Status.Name));
		}

		/// <summary>
		/// Handles recognized contacts in batches: drops entries with neither Kunde nor Lieferant,
		/// loads all Kunden and Lieferanten with one call each, writes display name and Nummer onto
		/// loaded rows, and redraws once at the end only if at least one row changed.
		/// </summary>
		private void HandleAnsprechpartnerErkannt(KontaktErkanntMessage obj)
		{
			var ticketsMitKunden =
				obj.TicketsMitKunden.Where(x => x.Kunde is not null || x.Lieferant is not null).ToList();
			// Nothing to apply, so no lookups and no redraw.
			if (!ticketsMitKunden.Any()) return;
			var kundenKeys = ticketsMitKunden.Where(x => x.Kunde is not null).Select(x => x.Kunde).ToList();
			var lieferantenKeys = ticketsMitKunden.Where(x => x.Lieferant is not null).Select(x => x.Lieferant).ToList();
			// Keyed by Kunde key so each entry can look up its Kunde; ToDictionary throws
			// ArgumentException if the service returns the same key twice.
			var kunden = _customerService.GetCustomers(kundenKeys).ToDictionary(x => x.KundeKey, v => v);
			var lieferanten = LieferantenService.Get(lieferantenKeys).ToDictionary(x => x.LieferantKey, v => v);
			var needsDataRefresh = false;
			foreach (var ticketsMitKunde in ticketsMitKunden)
			{
				var ticketKey = ticketsMitKunde.Ticket;
				var visibleTicketItem = GetVisibleTicketItem(ticketKey);
				// Tickets that are not loaded in the list are skipped.
				if (visibleTicketItem is null) continue;
				// A key the service did not return is skipped and leaves that row unchanged.
				if (ticketsMitKunde.Kunde is not null && kunden.TryGetValue(ticketsMitKunde.Kunde, out var kunde))
				{
					visibleTicketItem.SetCustomer(ticketsMitKunde.Kunde.kKunde,
						_kontaktModelDisplayNameResolver.GetDisplayName(kunde), kunde.Nummer);
					needsDataRefresh = true;
				}

				if (ticketsMitKunde.Lieferant is not null && lieferanten.TryGetValue(ticketsMitKunde.Lieferant, out var lieferant))
				{
					visibleTicketItem.SetLieferant(ticketsMitKunde.Lieferant.kLieferant,
						_kontaktModelDisplayNameResolver.GetDisplayName(lieferant), lieferant.Nummer);
					needsDataRefresh = true;
				}
			}

			if (needsDataRefresh)
			{
				_ticketHeaderListViewController.ForceRefreshVisibleData();
			}
		}

		/// <summary>
		/// Sets one status key and name on every listed ticket that is loaded.
		/// </summary>
		private void SetTicketStatusOnEntities(ISet<TicketKey> tickets, StatusKey statusKey, string statusName)
		{
			foreach (var ticket in tickets)
			{
				GetVisibleTicketItem(ticket)?.SetStatus(statusKey, statusName);
			}
		}

		private void SetTicketStatusOnEntities(ISet<TicketAggregate> tickets)
		{
			foreach (var ticket in tickets)
			{
				GetVisibleTicketItem(ticket.Key)?.SetStatus(ticket.Status.StatusKey, ticket.Status.Name);
			}
		}

		private void SetTicketStatusOnEntities(TicketKey key, IStatusAggregate status)
		{
			GetVisibleTicketItem(key)?.SetStatus(status.StatusKey, status.Name);
		}

		private void HandleTicketPriorityChanged(TicketPriorityChangedMessage obj)
		{
			ChangeTicketDataAndRefreshVisibleData(() =>
			{
				UpdateTicketPriorityOnEntities(obj.TicketKeys, obj.NewPriority);
			});
		}

		/// <summary>
		/// Uses each aggregate's own priority, unlike the key set overload, which applies one
		/// priority to all.
		/// </summary>
		private void UpdateTicketPriorityOnEntities(ISet<TicketAggregate> tickets)
		{
			foreach (var ticketAggregate in tickets)
			{
				GetVisibleTicketItem(ticketAggregate.Key)?.SetPriority(ticketAggregate.Priority);
			}
		}

		private void UpdateTicketPriorityOnEntities(TicketKey ticketKey, TicketPriority prio)
		{
			GetVisibleTicketItem(ticketKey)?.SetPriority(prio);
		}

		/// <summary>
		/// Unlike the other setters, this one does not use GetVisibleTicketItem, which takes the
		/// first match; it updates every loaded row whose identifier is in the set. The matches are
		/// collected with ToList first, so SetPriority runs over a fixed snapshot of rows.
		/// </summary>
		private void UpdateTicketPriorityOnEntities(ISet<TicketKey> ticketKeys, TicketPriority newPriority)
		{
			var ticketIdsToUpdate = new HashSet<int>(ticketKeys.Select(x => x.Identifier));
			foreach (var ticketlisteEntity in _ticketHeaderListViewController.DataSource.Where(
				x => ticketIdsToUpdate.Contains(x.TicketKey)).ToList())
			{
				ticketlisteEntity.SetPriority(newPriority);
			}
		}

		/// <summary>
		/// Refreshes the count and the newest message's direction for each changed ticket.
		/// </summary>
		private void HandleTicketMessagesChanged(TicketMessagesChangedMessage obj)
		{
			ChangeTicketDataAndRefreshVisibleData(() =>
			{
				SetTicketMessageCountOnEntities(obj.Tickets);
				SetTicketDirectionOnEntities(obj.Tickets);
			});
		}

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

		private void SetTicketDirectionOnEntities(ISet<TicketForUi> tickets)
		{
			foreach (var ticket in tickets)
			{
				// The direction shown is that of the message with the latest Erstelldatum.
				GetVisibleTicketItem(ticket.Key)?.SetMessageDirection(ticket.Messages.MaxBy(x => x.Erstelldatum).Richtung);
			}
		}

		private void SetTicketDirectionOnEntities(ISet<TicketAggregate> tickets)
		{
			foreach (var ticketAggregate in tickets)
			{
				GetVisibleTicketItem(ticketAggregate.Key)
					?.SetMessageDirection(ticketAggregate.Messages.MaxBy(x => x.CreationDate).Direction);
			}
		}

		private void SetTicketMessageCountOnEntities(ISet<TicketAggregate> tickets)
		{
			foreach (var ticketlistRowModel in tickets)
			{
				GetVisibleTicketItem(ticketlistRowModel.Key)?.SetMessageCount(ticketlistRowModel.Messages.Count);
			}
		}

		private void SetTicketMessageCountOnEntities(TicketKey ticketKey, int messageCount)
		{
			GetVisibleTicketItem(ticketKey)?.SetMessageCount(messageCount);
		}

		/// <summary>
		/// Writes both Kunde and Lieferant for every loaded ticket; when one is null, a null key
		/// and an empty Nummer are passed, so the row does not keep the old contact's number.
		/// </summary>
		private void SetTicketCustomerOnEntities(ISet<TicketAggregate> tickets)
		{
			foreach (var ticketAggregate in tickets)
			{
				var rowModel = GetVisibleTicketItem(ticketAggregate.Key);
				var kunde = ticketAggregate.Kunde;
				rowModel?.SetCustomer(kunde?.KundeKey.kKunde, _kontaktModelDisplayNameResolver.GetDisplayName(kunde), kunde?.Nummer ?? string.Empty);
				var lieferant = ticketAggregate.Lieferant;
				rowModel?.SetLieferant(lieferant?.LieferantKey.kLieferant, _kontaktModelDisplayNameResolver.GetDisplayName(lieferant), lieferant?.Nummer ?? string.Empty);
			}
		}
		
		/// <summary>
		/// Dialog variant of the contact update, with the same null rule for a missing Kunde or
		/// Lieferant.
		/// </summary>
		private void SetTicketCustomerOnEntities(TicketKey key, EditTicketKunde? kunde, EditTicketLieferant? lieferant)
		{
			var itemRowModel = GetVisibleTicketItem(key);
			itemRowModel?.SetCustomer(kunde?.KundeKey.kKunde, _kontaktModelDisplayNameResolver.GetDisplayName(kunde), kunde?.Nummer ?? string.Empty);
			itemRowModel?.SetLieferant(lieferant?.Key.kLieferant, _kontaktModelDisplayNameResolver.GetDisplayName(lieferant), lieferant?.Nummer ?? string.Empty);
		}

		internal void HandleTicketAgentChanged(TicketBearbeiterChangedMessage obj)
		{
			ChangeTicketDataAndRefreshVisibleData(() => { SetTicketAgentOnEntities(obj.TicketKeys, obj.NeuerBearbeiter); });
		}

		/// <summary>
		/// Applies the first ticket's Bearbeiter to all listed tickets; a null Bearbeiter becomes a
		/// null User, which SetTicketAgentOnEntities turns into an agent with no key and an empty
		/// name.
		/// </summary>
		internal void HandleTicketAgentChanged(ISet<TicketForUi> ticketsForUi)
		{
			// An empty set returns before First is called, so First never runs on an empty set.
			if (ticketsForUi.IsEmpty())
			{
				return;
			}

			ChangeTicketDataAndRefreshVisibleData(() =>
			{
				var firstTicket = ticketsForUi.First();
				SetTicketAgentOnEntities(ticketsForUi.Select(ticketForUi => ticketForUi.Key).ToHashSet(),
					firstTicket.Bearbeiter != null
						? new User(firstTicket.Bearbeiter.Key, firstTicket.Bearbeiter.Name)
						: null);
			});
		}

		/// <summary>
		/// Sets one date on all listed tickets: the latest Empfangsdatum among the first ticket's
		/// messages.
		/// </summary>
		internal void HandleTicketLetztesDatumChanged(ISet<TicketForUi> ticketsForUi)
		{
			if (ticketsForUi.IsEmpty())
			{
				return;
			}

			ChangeTicketDataAndRefreshVisibleData(() =>
			{
				var firstTicket = ticketsForUi.First();
				HandleTicketLetztesDatumChanged(
					ticketsForUi.Select(ticketForUi => ticketForUi.Key)
						.ToHashSet(),
					firstTicket.Messages.MaxBy(nachricht => nachricht.Empfangsdatum)
						.Empfangsdatum);
			});
		}

		internal void HandleTicketLetztesDatumChanged(ISet<TicketKey> ticketKeys, DateTime date)
		{
			foreach (var ticketKey in ticketKeys)
			{
				GetVisibleTicketItem(ticketKey)?.SetLetztesDatum(date);
			}
		}

		/// <summary>
		/// For each loaded row, a null user writes a null key and empty name, and any other user
		/// writes its kBenutzer and Name.
		/// </summary>
		internal void SetTicketAgentOnEntities(ISet<TicketKey> ticketKeys, User neuerBearbeiter)
		{
			foreach (var ticketKey in ticketKeys)
			{
				var itemRowModel = GetVisibleTicketItem(ticketKey);
				if (neuerBearbeiter == null)
				{
					itemRowModel?.SetAgent(null, "");
				}
				else
				{
					itemRowModel?.SetAgent(neuerBearbeiter.Key.kBenutzer, neuerBearbeiter.Name);
				}
			}
		}

		/// <summary>
		/// Aggregates without an AgentModel leave their row's agent unchanged, unlike the key set
		/// overload, which writes an empty agent for null.
		/// </summary>
		internal void SetTicketAgentOnEntities(ISet<TicketAggregate> tickets)
		{
			foreach (var ticketAggregate in tickets)
			{
				var rowModel = GetVisibleTicketItem(ticketAggregate.Key);
				if (ticketAggregate.AgentModel != null)
				{
					rowModel?.SetAgent(ticketAggregate.AgentModel.Key.kBenutzer, ticketAggregate.AgentModel.Name);
				}
			}
		}

		/// <summary>
		/// A null Bearbeiter returns early and leaves the row's agent unchanged.
		/// </summary>
		internal void SetTicketAgentOnEntities(TicketKey key, User bearbeiter)
		{
			var rowModel = GetVisibleTicketItem(key);
			if (bearbeiter == null)
			{
				return;
			}

			rowModel?.SetAgent(bearbeiter.Key.kBenutzer, bearbeiter.Name);
		}

		/// <summary>
		/// Refresh function of the list view data source; it queries through a new entity context
		/// with the filter, sorting and read mode in the fields at that moment and the current
		/// user's key.
		/// </summary>
		private async Task<IEnumerable<TicketlisteEntity>> GetTicketsAsync()
		{
			// The token source is assigned in RefreshTicketListAsync; before the first filter refresh
			// there is none and the list is queried. A superseded refresh returns an empty result
			// instead of querying.
			if (_currentCancellationTokenSource?.IsCancellationRequested == true)
			{
				return Enumerable.Empty<TicketlisteEntity>();
			}

			// Copied into locals before the await, so a filter stored by a later
			// RefreshTicketListAsync call cannot change the arguments of this query.
			var currentTicketFilter = _currentTicketFilter;
			var currentTicketSorting = _currentTicketSorting;

			// The context is disposed after the awaited query completes, so it lives for the whole
			// database call.
			using (ITicketsystemEntityContext context = _ticketlisteModel.CreateContext())
			{
				// Without a refresh source, as in a refresh started by the list view itself before
				// any filter refresh, the query cannot be cancelled.
				var cancellationToken = _currentCancellationTokenSource?.Token ?? CancellationToken.None;
				return await _ticketlisteModel.FilterTicketlisteAsync(context, currentTicketFilter,
					currentTicketSorting, _gelesenmodus, _userAccountService.CurrentUser.BenutzerKey, cancellationToken).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Linear scan of the loaded rows comparing the integer identifier; it returns the first
		/// match or null, so every ?. setter in this controller ignores tickets that are not
		/// loaded.
		/// </summary>
		internal TicketlisteEntity GetVisibleTicketItem(TicketKey objTicketKey)
		{
			return _ticketHeaderListViewController.DataSource
				.FirstOrDefault(x => x.TicketKey == objTicketKey.Identifier);
		}

		/// <summary>
		/// Disposing ends the current selection subscription; safe to call when none exists.
		/// </summary>
		private void SuspendSelectionChangedEvent()
		{
			_ticketSelectionSubscription?.Dispose();
		}

		/// <summary>
		/// Drops any existing subscription first, so repeated calls never leave two handlers
		/// running.
		/// </summary>
		private void RestoreSelectionChangeEvent()
		{
			SuspendSelectionChangedEvent();
			// Needs a running WPF application; ObserveOn with this context runs
			// HandleTicketSelectionChanged on the dispatcher thread, where view model properties
			// are set.
			var context = new DispatcherSynchronizationContext(Application.Current.Dispatcher);
			_ticketSelectionSubscription = _ticketHeaderListViewController.WhenSelectionChanged
				.InstantDebounce(TimeSpan.FromMilliseconds(SelectionThrottleMilliseconds))
				.ObserveOn(context).Subscribe(HandleTicketSelectionChanged);
		}

		/// <summary>
		/// Restarts selection handling, replaces the initialization token source after cancelling a
		/// previous one, then runs the child initializations and both data source loads in
		/// parallel.
		/// </summary>
		protected override async Task OnInitializeAsync()
		{
			RestoreSelectionChangeEvent();
			
			_initializeCancellationTokenSource?.Cancel();
			_initializeCancellationTokenSource = new CancellationTokenSource();

			// ConfigureAwait(true) resumes on the calling context once all five tasks have
			// completed; a fault in any of them surfaces here.
			await Task.WhenAll(_ticketListActionsController.InitializeAsync(),
					_availableWorkflowEventsDatasource.RefreshDataAsync(_initializeCancellationTokenSource.Token),
					_availableStatusesDatasource.RefreshDataAsync(_initializeCancellationTokenSource.Token),
					_ticketListStatusController.InitializeAsync(), base.OnInitializeAsync()
				)
				.ConfigureAwait(true);
		}

		/// <summary>
		/// Reloads statuses with the initialization token, so it relies on OnInitializeAsync having
		/// created that source; the returned task is not awaited.
		/// </summary>
		private void HandleForceRefreshStatuses()
		{
			_availableStatusesDatasource.RefreshDataAsync(_initializeCancellationTokenSource.Token).ConfigureAwait(true);
		}

		/// <summary>
		/// While a load is in progress, selection events are ignored, since rows are being
		/// replaced.
		/// </summary>
		private void HandleTicketSelectionChanged(ItemSelectionChangedEventArgs<ITicketHeaderModel> obj)
		{
			if (RefreshIsInProgress)
			{
				return;
			}

			// One entry per TicketKey, so a ticket shown in several rows counts once; for rows
			// with keys 5, 5 and 7 the set holds two tickets and AllowRespondToMultiple becomes
			// true.
			var distinctSelection = new HashSet<ITicketHeaderModel>(obj.ItemsSelectedAfter.DistinctBy(x => x.TicketKey));
			ViewModel.AllowRespondToMultiple = distinctSelection.Count > 1;
			RaiseTicketSelectionChanged(distinctSelection);
		}

		private void RaiseTicketSelectionChanged(ISet<ITicketHeaderModel> tickets)
		{
			TicketSelectionChanged?.Invoke(this, new TicketSelectionChangedEventArgs(tickets));
		}

		/// <summary>
		/// Stops before collecting the selection when Item1 of the default output channel check is
		/// false; otherwise it passes the distinct keys of the selected rows to the respond
		/// service.
		/// </summary>
		internal void RespondToSelectedTickets()
		{
			var outputChannelResult = _ensureOutputChannelExistsService.DefaultOutputChannelAvailable(true);
			if (!outputChannelResult.Item1)
			{
				return;
			}

			var ticketKeySet = new HashSet<TicketKey>(_ticketHeaderListViewController.ViewModel.SelectedItems
				.Select(x => new TicketKey(x.TicketKey)));
			_respondToMultipleTicketsUiService.RespondToSelectedTickets(ticketKeySet);
		}

		/// <summary>
		/// Disposes both cancellation sources and ends the selection subscription after the base
		/// class has disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			_initializeCancellationTokenSource?.Dispose();
			_currentCancellationTokenSource?.Dispose();
			SuspendSelectionChangedEvent();
		}

		/// <summary>
		/// Called whenever the filter criteria or sorting change; it builds the filter and sorting
		/// from the arguments and the current user, then asks the list view to refresh, which in
		/// turn calls GetTicketsAsync.
		/// </summary>
		internal async Task RefreshTicketListAsync(string currentFilterString, IList<GruppeModel> selectedGruppen,
			FilterModel selectedFilter, IList<TicketListQuickFilter> selectedQuickFilter, bool paperbinRequested,
			SortingColumn sortingCriteriaSelectedSortingColumn, SortingDirection sortingCriteriaSelectedSortingDirection)
		{
			// A request made while a refresh runs cancels that refresh and loads with its own
			// filter. The previous load is cancelled before the new filter is stored, so a slow
			// earlier query sees its token cancelled and does not overwrite rows for the new filter.
			_currentCancellationTokenSource?.Cancel(false);
			_currentTicketFilter = new TicketlisteFilter(selectedGruppen,
				currentFilterString, selectedFilter, selectedQuickFilter, paperbinRequested, _userAccountService.CurrentUser);
			_currentTicketSorting =
				new TicketlisteSorting(sortingCriteriaSelectedSortingColumn, sortingCriteriaSelectedSortingDirection);
			// A local reference lets the catch and finally below tell whether this call is still
			// the newest one; for example, if refresh A is replaced by B, A's finally sees B's
			// source in the field and leaves the flag to B.
			var cancellationTokenSource = new CancellationTokenSource();
			_currentCancellationTokenSource = cancellationTokenSource;
			// Setting this makes HandleTicketSelectionChanged skip the selection events caused by
			// the reload.
			RefreshIsInProgress = true;

			try
			{
				// ConfigureAwait(false), so the finally block may run off the UI thread.
				await _ticketHeaderListViewController.RefreshDataAsync(true, cancellationTokenSource.Token).ConfigureAwait(false);
			}
			catch (OperationCanceledException) when (cancellationTokenSource.IsCancellationRequested)
			{
				// Superseded by a newer refresh, which shows its own rows.
			}
			finally
			{
				// Only the newest refresh clears the flag; a superseded one ends while the newer
				// one still loads.
				if (_currentCancellationTokenSource == cancellationTokenSource)
				{
					RefreshIsInProgress = false;
				}
			}
		}

		/// <summary>
		/// Closes this controller and the status controller, unsubscribes every hub subscription
		/// from the constructor and detaches the running processes handler.
		/// </summary>
		protected override void OnClosing()
		{
			Close();
			_ticketListStatusController.Close();
			foreach (var subscriptionGuid in _messageBusSubscriptionGuids)
			{
				_publisher.Unsubscribe(subscriptionGuid);
			}
			_ticketListStatusController.RunningProcessesChanged -= OnRunningProcessesChanged;
		}

		internal void InvokeWorkflowOnSelectedItems(WorkflowEventViewModel parameter)
		{
			// Passes the selected rows' integer ticket keys, duplicates included.
			_workflowDispatcherCoreConnector.ExecuteWorkflowEvent(parameter.Id
				, _ticketHeaderListViewController.ViewModel.SelectedItems.Select(x => x.TicketKey));
		}

		/// <summary>
		/// True for an empty selection, since All is true when there are no items.
		/// </summary>
		internal bool AreAllSelectedItemsNotInPaperbin()
		{
			return _ticketHeaderListViewController.ViewModel.SelectedItems.All(x => !x.IsInPaperbin);
		}

		/// <summary>
		/// Only the first key of the list is selected; an empty list does nothing.
		/// </summary>
		internal void SelectTickets(IList<int> tickets)
		{
			if (!tickets.Any())
			{
				return;
			}

			// Selects by matching the visible TicketKey field, through ExecuteAction.OnUIThread.
			ExecuteAction.OnUIThread(() => _ticketHeaderListViewController.SelectItemByVisibleFieldValue("TicketKey", tickets.First()));
		}

		internal void RemoveTicketlisteEntities(List<ITicketHeaderModel> ticketlisteEntities)
		{
			// Removes the given rows from the list view without querying again.
			_ticketHeaderListViewController.RemoveRange(ticketlisteEntities);
		}

		internal void RaiseTicketKundeLieferantChanged(TicketAnsprechpartnerChangedEventArgs ticketAnsprechpartnerChangedEventArgs)
		{
			TicketKundeLieferantChanged?.Invoke(this, ticketAnsprechpartnerChangedEventArgs);
		}

		/// <summary>
		/// Returns the single selected row, or null when none or more than one is selected.
		/// </summary>
		internal ITicketHeaderModel GetSelectedTicket()
		{
			if (_ticketHeaderListViewController.ViewModel.SelectedItems.Count != 1)
			{
				return null;
			}

			return _ticketHeaderListViewController.ViewModel.SelectedItems.First();
		}

		/// <summary>
		/// The unselect call is passed to ExecuteAction.OnUIThread rather than run on the calling
		/// thread.
		/// </summary>
		internal void UnselectAll()
		{
			ExecuteAction.OnUIThread(() =>
			{
				_ticketHeaderListViewController.UnSelectAll();
			});
		}

		/// <summary>
		/// Takes effect on the next RefreshTicketListAsync or list view refresh, not immediately.
		/// </summary>
		internal void SetTicketGelesenmodus(TicketGelesenmodus ticketGelesenmodus)
		{
			_gelesenmodus = ticketGelesenmodus;
		}
	}
}
