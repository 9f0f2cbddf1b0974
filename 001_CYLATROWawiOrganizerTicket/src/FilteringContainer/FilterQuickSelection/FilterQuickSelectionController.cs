/*
 * Manages the current user's saved ticket search filters shown in a list, and lets the user add,
 * edit and delete them through a dialog. Stored filters are loaded through the user filter
 * gateway. They are rebuilt as view models by matching each stored value against option data
 * sources: assignees, labels, priorities, statuses, date ranges and read states. The dialog is
 * given those same sources. Initialization fills the option sources concurrently and only then
 * loads the filter list, because the rebuild reads from them. List selection flows into the
 * SelectedFiltersChanged event. Any change to the list's items writes the whole list back, with
 * each filter's Sort taken from its position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Easy.MessageHub;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DevExpress.Mvvm.Native;
using JetBrains.Annotations;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen;
using CYLATRO.Data.DataGateway.Contracts.Benutzer;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Account;
using CYLATRO.Wawi.Contracts.ListView;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Selection;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Label;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.MessageBusEvents;
using CYLATRO.Wawi.Organizer.Ticket.FilterVerwaltung;
using CYLATRO.Wawi.Organizer.Ticket.Shared;


namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.FilterQuickSelection
{
    public class FilterQuickSelectionController : WawiContentControllerBase<FilterQuickSelectionViewModel>
    {
        #region Fields

        private readonly IListViewController<FilterViewModel> _listViewController;
        private readonly IDialogWindowService _dialogWindowService;
        private readonly IUserAccountService _userAccountService;
        private readonly IBenutzerSuchfilterDataGateway _benutzerSuchfilterDataGateway;
        /// <summary>
        /// Serves both the assignee and the creator lookups when stored filters are rebuilt.
        /// </summary>
        private readonly ObservableDataSource<AssigneeViewModel> _availableAssigneesDatasource;
        private readonly ObservableDataSource<HierarchicalLabelViewModel> _availableLabelsDatasource;
        private readonly IMessageHub _publisher;
        private readonly ObservableDataSource<ChangeDateRangeViewModel> _availableChangeDateRangesDatasource;
        private readonly IListViewController<TicketPriorityViewModel> _availablePrioritiesListViewController;
        private readonly ObservableDataSource<ReminderDateRangeViewModel> _availableReminderDateRangesDatasource;
        private readonly IListViewController<TicketStatusViewModel> _availableStatusesListViewController;
        private readonly IAgentService _agentService;
        private readonly ILabelService _labelService;
        private readonly ObservableDataSource<TicketReadViewModel> _ticketReadItemsDatasource;
        /// <summary>
        /// Subscription to the list's selection changes; Dispose releases it.
        /// </summary>
        private readonly IDisposable _selectionObservable;
        /// <summary>
        /// Holds the last non-null selection reported by the list, and GetSelectedFilters reads it.
        /// The direct event raises in AddFilter, EditFilter and DeleteCurrentlySelectedFilter do
        /// not change it.
        /// </summary>
        private List<FilterViewModel> _selectedFilters = new List<FilterViewModel>();
        /// <summary>
        /// While true, the next selection event is swallowed and the flag is cleared.
        /// </summary>
        private bool _isStartupProgression;
        private readonly StatusService _statusService;
        /// <summary>
        /// Keeps the tokens returned by the message hub Subscribe calls.
        /// </summary>
        private readonly List<Guid> _messageBusSubscriptions = new List<Guid>();


        #endregion

        #region CTor

        /// <summary>
        /// Each data source gets a loader delegate here; the loaders run when the sources are
        /// refreshed, as OnInitializeAsync and RefreshFilters do.
        /// </summary>
        internal FilterQuickSelectionController([NotNull] IAgentService agentService,
            ILabelService labelService, [NotNull] IDialogWindowService dialogWindowService,
            IUserAccountService userAccountService,
            IBenutzerSuchfilterDataGateway benutzerSuchfilterDataGateway,
            IListViewController<FilterViewModel> listViewController,
            IListViewController<TicketPriorityViewModel> availablePrioritiesListViewController,
            IListViewController<TicketStatusViewModel> availableStatusesListViewController,
            ObservableDataSource<HierarchicalLabelViewModel> availableLabelsDatasource,
            ITicketService ticketService,
            IMessageHub publisher)
        {
            _dialogWindowService = dialogWindowService;
            _userAccountService = userAccountService;
            _benutzerSuchfilterDataGateway = benutzerSuchfilterDataGateway;
            _listViewController = listViewController;
            _availablePrioritiesListViewController = availablePrioritiesListViewController;
            _availableStatusesListViewController = availableStatusesListViewController;
            _availableLabelsDatasource = availableLabelsDatasource;
            _publisher = publisher;
            _statusService = new StatusService(ticketService);
            _agentService = agentService;
            _labelService = labelService;

            _availablePrioritiesListViewController.DataSource =
                new ObservableDataSource<TicketPriorityViewModel>(GetPriorities);
            _availableStatusesListViewController.DataSource =
                new ObservableDataSource<TicketStatusViewModel>(GetStatuses);
            _listViewController.DataSource = new ObservableDataSource<FilterViewModel>(GetFilters);
            _availableAssigneesDatasource =
                new ObservableDataSource<AssigneeViewModel>(GetAssignees);
            _availableChangeDateRangesDatasource =
                new ObservableDataSource<ChangeDateRangeViewModel>(GetChangeDateRanges);
            _availableReminderDateRangesDatasource =
                new ObservableDataSource<ReminderDateRangeViewModel>(GetReminderDateRanges);
            _ticketReadItemsDatasource =
                new ObservableDataSource<TicketReadViewModel>(GetTicketReadItems);

            var addCommand = new AddFilterCommand(this);
            var editCommand = new EditFilterCommand(this);
            var deleteCommand = new DeleteFilterCommand(this);
            ViewModel = new FilterQuickSelectionViewModel(_listViewController.ViewModel, addCommand, editCommand,
                deleteCommand);

            // Routes list selection changes to the overload taking ItemSelectionChangedEventArgs,
            // which records them in _selectedFilters.
            _selectionObservable = _listViewController.WhenSelectionChanged.Subscribe(OnSelectedFilterChanged);

            // Any change in the list's items persists the full list through SaveUpdatedFilters, so
            // reordering rewrites every filter's Sort.
            _listViewController.ViewModel.DataSource.DataSourceItemsChanged += DataSourceOnDataSourceItemsChanged;

            // Reloads only the statuses source when a ForceRefreshStatusesMessage arrives; the
            // other option sources and the filter list are not reloaded.
            _messageBusSubscriptions.Add(_publisher.Subscribe<ForceRefreshStatusesMessage>(async r => await _availableStatusesListViewController.DataSource.RefreshDataAsync()));
        }

        #endregion

        #region Methods


        /// <summary>
        /// On dialog OK, the new filter is inserted and the list reloaded. SelectedFiltersChanged
        /// is then raised with just that filter. On any other dialog result nothing is saved.
        /// </summary>
        internal void AddFilter()
        {
            var newFilter = new FilterViewModel(new BenutzerSuchfilterKey());
            if (AddOrEditFilterInDialog(newFilter, out var filterAfterDialog))
            {
                SaveCreatedFilters(new List<FilterViewModel> { filterAfterDialog });
                RefreshFilters();
                OnSelectedFilterChanged(new List<FilterViewModel> { filterAfterDialog });
            }
        }

        internal void EditFilter(FilterViewModel filterViewModel)
        {
            if (AddOrEditFilterInDialog(filterViewModel, out var filterAfterDialog))
            {
                // Writes back the whole list with the edited filter substituted by key, so it
                // keeps its position. Example: list [A, B, C] with B edited saves [A, B', C] with
                // Sort 0, 1, 2.
                SaveUpdatedFilters(_listViewController.DataSource
                    .Select(x => x.Key == filterAfterDialog.Key ? filterAfterDialog : x).ToList());
                RefreshFilters();
                // Single throws unless exactly one reloaded item carries the edited key.
                ForceReselectItem(filterAfterDialog);
                OnSelectedFilterChanged(new List<FilterViewModel> { filterAfterDialog });
            }
        }

        /// <summary>
        /// GetFilters creates new view model instances on each load, so the edited filter is found
        /// by key rather than by reference.
        /// </summary>
        private void ForceReselectItem(FilterViewModel editedViewModel)
        {
            _listViewController.Select(
                _listViewController.DataSource.Single(x => x.Key == editedViewModel.Key)
            );
        }

        /// <summary>
        /// The dialog edits a DeepClone, so cancelling leaves filterToEdit untouched; editedFilter
        /// is set to the clone even when false is returned. The dialog controller is disposed when
        /// the using block ends.
        /// </summary>
        internal bool AddOrEditFilterInDialog(FilterViewModel filterToEdit, out FilterViewModel editedFilter)
        {
            using (var controller = ControllerBuilder.CreateControllerOfType<FilterVerwaltungDialogController>())
            {
                // The dialog receives the same option sources GetFilters matches against, so its
                // choices come from the same item sets.
                controller.SetDatasources(_availableAssigneesDatasource,
                    _availableLabelsDatasource,
                    _availableChangeDateRangesDatasource,
                    _availablePrioritiesListViewController,
                    _availableReminderDateRangesDatasource,
                    _availableStatusesListViewController,
                    _ticketReadItemsDatasource);

                editedFilter = filterToEdit.DeepClone();
                controller.SetItemToEdit(editedFilter);
                var dialogResult = _dialogWindowService.ShowDialog(controller);
                // Only DialogResult.Ok counts as success; every other result falls through to
                // false.
                if (dialogResult.DialogResultOnActivation == DialogResult.Ok)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// One entry per ReminderDateRange value, with none excluded.
        /// </summary>
        private IEnumerable<ReminderDateRangeViewModel> GetReminderDateRanges() =>
            Enum.GetValues(typeof(ReminderDateRange))
                .Cast<ReminderDateRange>()
                .Select(x => new ReminderDateRangeViewModel(x));

        /// <summary>
        /// TicketRead.None is left out, so it is never offered as a choice; a stored None finds no
        /// match in GetFilters and becomes null.
        /// </summary>
        private IEnumerable<TicketReadViewModel> GetTicketReadItems() =>
            Enum.GetValues(typeof(TicketRead))
                .Cast<TicketRead>()
                .Where(x => x != TicketRead.None)
                .Select(x => new TicketReadViewModel(x));

        private IEnumerable<ChangeDateRangeViewModel> GetChangeDateRanges() =>
            Enum.GetValues(typeof(ChangeDateDirection))
                .Cast<ChangeDateDirection>()
                .Select(x => new ChangeDateRangeViewModel(x));

        private IEnumerable<AssigneeViewModel> GetAssignees() =>
            _agentService.GetAgents().Select(x => new AssigneeViewModel(x));

        private IEnumerable<TicketStatusViewModel> GetStatuses() =>
            _statusService.GetAll().Select(x => new TicketStatusViewModel(x));

        /// <summary>
        /// Every priority except None, matched by GetFilters through the Priority property.
        /// </summary>
        private IEnumerable<TicketPriorityViewModel> GetPriorities() =>
            Enum.GetValues(typeof(Data.Contracts.TransferObjects.Organizer.Enumerations.TicketPriority))
                .Cast<Data.Contracts.TransferObjects.Organizer.Enumerations.TicketPriority>()
                .Where(x => x != Data.Contracts.TransferObjects.Organizer.Enumerations.TicketPriority.None)
                .Select(x => new TicketPriorityViewModel(x));

        /// <summary>
        /// Synchronous reload of the filter list, used after each add, edit and delete.
        /// </summary>
        internal void RefreshFilters()
        {
            _listViewController.RefreshData();
        }

        /// <summary>
        /// Loads the current user's saved ticket filters and rebuilds view models from them. The
        /// lookups go into the option data sources, so those must be filled first, which
        /// OnInitializeAsync does before loading the filters. A stored value with no matching option becomes null
        /// or is dropped from the collection.
        /// </summary>
        private IEnumerable<FilterViewModel> GetFilters()
        {
            // Reads all ticket-system filters stored for the current user's BenutzerKey and maps
            // each into a container holding its key and model.
            return _benutzerSuchfilterDataGateway.GetBenutzerFilterTicketsystem(_userAccountService.CurrentUser.BenutzerKey)
                .Select(x => BenutzerTicketFilterMapper.MapToTicketFilter(x))
                .ToList()
                .Select(x =>
                {
                    var model = x.Model;
                    var filterViewModel = new FilterViewModel(x.BenutzerSuchfilterKey)
                    {
                        Name = model.Name,
                        AssigneeEnabled = model.AssigneeEnabled,
                        CreatorEnabled = model.CreatorEnabled,
                        SearchString = model.SearchString,
                        TicketReadEnabled = model.TicketReadEnabled,
                        ChangeDateEnabled = model.ChangeDateEnabled,
                        SearchStringEnabled = model.SearchStringEnabled,
                        ReminderDateEnabled = model.ReminderDateEnabled,
                        SelectedTicketRead = _ticketReadItemsDatasource
                            .FirstOrDefault(range => range.Value == model.SelectedTicketRead),

                        SelectedChangeDateRange = _availableChangeDateRangesDatasource.FirstOrDefault(
                            range => range.Value == model.SelectedChangeDateDirection),

                        SelectedChangeDateAmountOfDays = model.SelectedChangeDateAmountOfDays,

                        SelectedReminderDateRange = _availableReminderDateRangesDatasource
                            .FirstOrDefault(range => range.Value == model.SelectedReminderDateRange),
                        Sort = model.Sort
                    };

                    // Assignee and creator are both looked up by Key in the assignee source; a
                    // null stored value leaves the property at its default.
                    if (model.SelectedAssignee != null)
                    {
                        filterViewModel.SelectedAssignee = _availableAssigneesDatasource.FirstOrDefault(
                            y => y.Key == model.SelectedAssignee.Key);
                    }

                    if (model.SelectedCreator != null)
                    {
                        filterViewModel.SelectedCreator = _availableAssigneesDatasource.FirstOrDefault(
                            y => y.Key == model.SelectedCreator.Key);
                    }

                    // Only labels present in the available labels source are added; stored keys
                    // with no matching label are silently dropped.
                    if (model.SelectedLabels != null && model.SelectedLabels.Any())
                    {
                        filterViewModel.SelectedLabels.AddRange(
                            _availableLabelsDatasource.Where(y => model.SelectedLabels.Contains(y.Key)));
                    }

                    if (model.SelectedPriorities != null && model.SelectedPriorities.Any())
                    {
                        filterViewModel.SelectedPriorities.AddRange(
                            _availablePrioritiesListViewController.DataSource.Where(y =>
                                model.SelectedPriorities.Contains(y.Priority)));
                    }

                    // Statuses are matched by StatusKey.Identifier against the stored identifiers,
                    // so a status missing from the statuses source is dropped.
                    if (model.SelectedStatuses != null && model.SelectedStatuses.Any())
                    {
                        filterViewModel.SelectedStatuses.AddRange(
                            _availableStatusesListViewController.DataSource.Where(y =>
                                model.SelectedStatuses.Contains(y.StatusKey.Identifier)));
                    }

                    return filterViewModel;
                })
                .OrderBy(x => x.Sort, ListSortDirection.Ascending);
        }


        /// <summary>
        /// Deletes by filter key only; the caller reloads the list afterwards.
        /// </summary>
        private void DeleteFilters(List<FilterViewModel> deletedFilters)
        {
            var filters = deletedFilters.Select(x => x.Key);
            _benutzerSuchfilterDataGateway.DeleteBenutzerFilter(filters);
        }

        /// <summary>
        /// Maps every filter into a container for the current user and sends them all to
        /// UpdateBenutzerFilter. The Select is lazy, so the mapping runs when the gateway
        /// enumerates it.
        /// </summary>
        private void SaveUpdatedFilters(IList<FilterViewModel> changedFilters)
        {
            var mapped = changedFilters
                .Select(x =>
                {
                    var filterModel = x.ToModel();
                    // IndexOf makes Sort the filter's position, for example 2 for the third item.
                    // IndexOf returns the first match, so equal entries would share that index.
                    filterModel.Sort = changedFilters.IndexOf(x);
                    var filterContainer = new FilterContainer
                    {
                        Model = filterModel,
                        Modus = SuchfilterModus.Aktiv,
                        BenutzerKey = _userAccountService.CurrentUser.BenutzerKey,
                        SuchfilterTyp = SuchfilterTyp.Ticketsystem,
                        FilterBezeichnung = filterModel.Name,
                        BenutzerSuchfilterKey = x.Key
                    };

                    return BenutzerTicketFilterMapper.MapFromTicketFilter(filterContainer);
                });

            _benutzerSuchfilterDataGateway.UpdateBenutzerFilter(mapped);
        }

        /// <summary>
        /// Unlike SaveUpdatedFilters, no Sort is assigned here; the value comes from ToModel as is.
        /// </summary>
        private void SaveCreatedFilters(List<FilterViewModel> changedFilters)
        {
            var mapped = changedFilters
                .Select(x =>
                {
                    var filterModel = x.ToModel();
                    var filterContainer = new FilterContainer
                    {
                        Model = filterModel,
                        Modus = SuchfilterModus.Aktiv,
                        BenutzerKey = _userAccountService.CurrentUser.BenutzerKey,
                        SuchfilterTyp = SuchfilterTyp.Ticketsystem,
                        FilterBezeichnung = filterModel.Name,
                        BenutzerSuchfilterKey = x.Key
                    };

                    return BenutzerTicketFilterMapper.MapFromTicketFilter(filterContainer);
                });

            _benutzerSuchfilterDataGateway.InsertBenutzerFilter(mapped);
        }

        /// <summary>
        /// Raises SelectedFiltersChanged with the given list. DeleteCurrentlySelectedFilter passes
        /// null to signal that nothing is selected.
        /// </summary>
        private void OnSelectedFilterChanged(List<FilterViewModel> e)
        {
            SelectedFiltersChanged?.Invoke(this, e);
        }

        internal void UnselectAll()
        {
            _listViewController.UnSelectAll();
        }

        /// <summary>
        /// Re-reads the stored filters instead of converting the view models, so the result
        /// reflects persisted state. Keys that no longer exist are skipped, and an empty selection
        /// gives an empty list.
        /// </summary>
        internal List<FilterModel> GetSelectedFilters()
        {
            var selectedItems = _selectedFilters.Select(x => x.Key).ToList();
            return _benutzerSuchfilterDataGateway
                .GetBenutzerFilterTicketsystem(_userAccountService.CurrentUser.BenutzerKey)
                .Where(x => selectedItems.Contains(x.BenutzerSuchfilterKey))
                .Select(x => BenutzerTicketFilterMapper.MapToTicketFilter(x).Model)
                .ToList();
        }

        #endregion

        #region Events

        internal event EventHandler<List<FilterViewModel>> SelectedFiltersChanged;

        #endregion

        /// <summary>
        /// All option sources load concurrently, and the filter list loads after them. GetFilters
        /// reads the option sources when it runs, so they must be filled first.
        /// </summary>
        protected override async Task OnInitializeAsync()
        {
            // base.OnInitializeAsync runs concurrently with the option loads, and all of them must
            // finish before the filter list loads.
            await Task.WhenAll(
                _availableAssigneesDatasource.RefreshDataAsync(),
                _availableChangeDateRangesDatasource.RefreshDataAsync(),
                _availableReminderDateRangesDatasource.RefreshDataAsync(),
                _ticketReadItemsDatasource.RefreshDataAsync(),
                base.OnInitializeAsync(),
                _availableStatusesListViewController.DataSource.RefreshDataAsync(),
                _availablePrioritiesListViewController.DataSource.RefreshDataAsync());
            // Runs last because GetFilters looks up each stored value in the sources filled above.
            await _listViewController.DataSource.RefreshDataAsync();
        }


        private void DataSourceOnDataSourceItemsChanged(object sender, EventArgs e)
        {
            // The cast throws if the data source is not an IList<FilterViewModel>; the null check
            // catches only a null data source.
            var items = (IList<FilterViewModel>)_listViewController.ViewModel.DataSource;
            if (items == null)
            {
                return;
            }

            SaveUpdatedFilters(items);
        }


        /// <summary>
        /// Disposes the selection subscription before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _selectionObservable?.Dispose();
            base.Dispose(disposing);
        }


        /// <summary>
        /// Selection events with null arguments or null SelectedItems are ignored, so they leave
        /// _selectedFilters unchanged.
        /// </summary>
        private void OnSelectedFilterChanged(ItemSelectionChangedEventArgs<FilterViewModel> e)
        {
            if (_isStartupProgression)
            {
                _isStartupProgression = false;
                return;
            }

            if (e?.SelectedItems == null)
            {
                return;
            }

            // Copies the selection so later changes inside the event arguments do not alter the
            // stored list.
            _selectedFilters = e.SelectedItems.ToList();

            OnSelectedFilterChanged(_selectedFilters);
        }

        /// <summary>
        /// Asks for confirmation listing the filters, then deletes them, reloads the list and
        /// raises SelectedFiltersChanged with null. Choosing No changes nothing.
        /// </summary>
        internal void DeleteCurrentlySelectedFilter(List<FilterViewModel> filterViewModels)
        {
            // The message format receives a line break as its first argument and the filter names,
            // one per line, as its second.
            if (cylatroControlsBase.cylatroMessageBox.ShowUserYesNoMessageBox(
                    string.Format(CYLATRO_Wawi_Organizer_Ticket.Label_Löschen_Abfrage_Text, Environment.NewLine,
                        string.Join(Environment.NewLine,
                            filterViewModels.Select((FilterViewModel filterViewModel) => filterViewModel.Name))),
                    "CYLATRO-Wawi", "CYLATRO.Wawi.Organizer.Ticket.NavBarGroup.LabelTree.LabelTreeController.FilterDeletionMessageBox"))
            {
                DeleteFilters(filterViewModels);
                RefreshFilters();
                OnSelectedFilterChanged((List<FilterViewModel>)null);
            }
        }
    }
}
