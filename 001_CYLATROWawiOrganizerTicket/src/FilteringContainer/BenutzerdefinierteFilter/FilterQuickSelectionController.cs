/*
 * Manages the user's saved ticket filters in a quick-selection list. It loads them through the
 * user search filter gateway, turns them into view models, and writes adds, edits, deletes and
 * reorders back. Each stored filter value (assignee, creator, groups, priorities, statuses, date
 * ranges, read state) is resolved against lookup data sources that this controller fills from
 * services and enums, and the same sources are handed to the edit dialog. OnInitializeAsync must
 * load those lookups before the filter list, because GetFilters matches against them. List
 * selection reaches other code through SelectedFiltersChanged only after RegisterListeners has
 * subscribed to the list.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Globalization;
  using System.Linq;
  using System.Threading.Tasks;
  using BenutzerdefinierteFilterVerwaltung;
  using Core.Contracts.Domain;
  using Core.Contracts.Ticketlist;
  using CreateTicketDialog.UI;
  using Data.Contracts.Keys;
  using Data.Contracts.TransferObjects.BenutzerEinstellungen;
  using Data.Contracts.TransferObjects.Organizer.Enumerations;
  using Data.DataGateway.Contracts.Benutzer;
  using DevExpress.Mvvm.Native;
  using Easy.MessageHub;
  using CYLATRO.Mvvm.DataSource;
  using CYLATRO.Shared.Extensions;
  using Shared.ViewModels;
  using UserManagement.Contracts;
  using Wawi.Contracts.Mvcvm.Controller;
  using Wawi.Contracts.Windows;
  using Wawi.Contracts.Windows.Dialog;
  using Wawi.Contracts.Windows.MessageBox;
  using Wawi.ListView.Contracts;
  using Wawi.ListView.Contracts.Selection;
  using Wawi.ListView.Contracts.TableListView;
  using Wawi.Organizer.Ticket.Core.Domain.Agent;
  using Wawi.Organizer.Ticket.Core.Domain.CustomFilter;
  using Wawi.Organizer.Ticket.Core.Domain.Gruppe;
  using Wawi.Organizer.Ticket.Core.Domain.Status;

  public class FilterQuickSelectionController : WawiContentControllerBase<FilterQuickSelectionViewModel>
  {
    #region Fields

    /// <summary>
    /// Ids returned by the message hub for the subscriptions made in the constructor.
    /// </summary>
    private readonly List<Guid> _messageBusSubscriptions = new List<Guid>();
    private readonly IDialogWindowService _dialogWindowService;
    private readonly IUserAccountService _userAccountService;
    private readonly IBenutzerSuchfilterDataGateway _benutzerSuchfilterDataGateway;
    private readonly ObservableDataSource<AssigneeViewModel> _availableAssigneesDatasource;
    private readonly ObservableDataSource<CheckableGruppeViewModel> _availableGruppenDatasource;
    private readonly IListViewController<FilterViewModel> _listViewController;
    private readonly IMessageHub _publisher;
    private readonly ObservableDataSource<ChangeDateRangeViewModel> _availableChangeDateRangesDatasource;
    private readonly ITableListViewController<TicketPriorityViewModel> _availablePrioritiesListViewController;
    private readonly ObservableDataSource<ReminderDateRangeViewModel> _availableReminderDateRangesDatasource;
    private readonly ITableListViewController<TicketStatusViewModel> _availableStatusesListViewController;
    private readonly ObservableDataSource<TicketReadViewModel> _ticketReadItemsDatasource;
    /// <summary>
    /// Subscription to the list's selection changes; null until RegisterListeners runs, and
    /// disposed in Dispose.
    /// </summary>
    private IDisposable _selectionObservable;

    private readonly IMessageWindowService _messageWindowService;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Each data source only gets a factory here, and none queries anything until it is refreshed,
    /// which OnInitializeAsync does. The priority, status and filter sources are set on the list
    /// controllers themselves, so refreshing those controllers reloads them.
    /// </summary>
    internal FilterQuickSelectionController(
      IDialogWindowService dialogWindowService,
      IUserAccountService userAccountService,
      IBenutzerSuchfilterDataGateway benutzerSuchfilterDataGateway,
      IListViewController<FilterViewModel> listViewController,
      ITableListViewController<TicketPriorityViewModel> availablePrioritiesListViewController,
      ITableListViewController<TicketStatusViewModel> availableStatusesListViewController,
      IMessageHub publisher,
      IMessageWindowService messageWindowService)
    {
      this._dialogWindowService = dialogWindowService;
      this._userAccountService = userAccountService;
      this._benutzerSuchfilterDataGateway = benutzerSuchfilterDataGateway;
      this._listViewController = listViewController;
      this._availablePrioritiesListViewController = availablePrioritiesListViewController;
      this._availableStatusesListViewController = availableStatusesListViewController;
      this._publisher = publisher;
      this._messageWindowService = messageWindowService;
      this._availableGruppenDatasource = new ObservableDataSource<CheckableGruppeViewModel>(() => this.GetGruppen());
      this._availablePrioritiesListViewController.DataSource = new ObservableDataSource<TicketPriorityViewModel>(() => this.GetPriorities());
      this._availableStatusesListViewController.DataSource = new ObservableDataSource<TicketStatusViewModel>(() => this.GetStatuses());
      this._listViewController.DataSource = new ObservableDataSource<FilterViewModel>(() => this.GetFilters());
      this._availableAssigneesDatasource = new ObservableDataSource<AssigneeViewModel>(() => this.GetAssignees());
      this._availableChangeDateRangesDatasource = new ObservableDataSource<ChangeDateRangeViewModel>(() => this.GetChangeDateRanges());
      this._availableReminderDateRangesDatasource = new ObservableDataSource<ReminderDateRangeViewModel>(() => this.GetReminderDateRanges());
      this._ticketReadItemsDatasource = new ObservableDataSource<TicketReadViewModel>(() => this.GetTicketReadItems());

      // Every command gets this controller and calls back into its internal methods.
      this.ViewModel = new FilterQuickSelectionViewModel(this._listViewController.ViewModel, new AddFilterCommand(controller: this), new EditFilterCommand(controller: this), new DeleteFilterCommand(controller: this), new FilterDroppedCommand(controller: this), new MoveFilterCommand(controller: this));

      // When statuses are saved elsewhere, the status list is reloaded, so the dialog and later
      // filter loads see the saved statuses.
      this._messageBusSubscriptions.Add(this._publisher.Subscribe<StatusVerwaltung.StatusVerwaltungSavedMessage>(async r =>
        await this._availableStatusesListViewController.RefreshDataAsync().ConfigureAwait(true)));
    }

    #endregion

    #region Public Events

    /// <summary>
    /// Raised with the single newly selected filter, or with null when nothing is selected or after
    /// a delete.
    /// </summary>
    internal event EventHandler<FilterViewModel> SelectedFiltersChanged;

    #endregion

    #region Public Properties

    /// <summary>
    /// True when the list has at least one selected item and the first one is not null.
    /// </summary>
    public bool IsAnyFilterSelected => this._listViewController.ViewModel.SelectedItems.FirstOrDefault() is { };

    #endregion

    #region Non-Public Methods

    private IEnumerable<CheckableGruppeViewModel> GetGruppen()
    {
      // Loads the current user's groups. The result keeps only those for which AnyChildVisible,
      // given the whole list, returns true, and it is enumerated when the data source refreshes.
      IList<GruppeModel> gruppenInfo = new GruppeService().GetGruppen(this._userAccountService.CurrentUser.BenutzerKey);

      var vm = gruppenInfo.Select(x => new CheckableGruppeViewModel(x)).ToList();

      return vm.Where(x => x.AnyChildVisible(vm));
    }

    internal void AddFilter()
    {
      // The draft gets a new key and is inserted under it. The list is then reloaded from storage
      // rather than patched.
      var newFilter = new FilterViewModel(new BenutzerSuchfilterKey());
      if (this.AddOrEditFilterInDialog(newFilter, out FilterViewModel editedFilter) == true)
      {
        this.SaveCreatedFilters(new List<FilterViewModel> { editedFilter });
        // restoreSelection is false, so adding a filter leaves the list with no selection.
        this._listViewController.RefreshData(restoreSelection: false);
      }
    }

    internal void EditFilter(FilterViewModel filterViewModel)
    {
      // The dialog edits a deep clone, so on cancel the shown filter stays unchanged. On commit
      // the clone is saved and swapped into the list in place of the original, and the selection
      // is cleared.
      if (this.AddOrEditFilterInDialog(filterViewModel, out FilterViewModel editedFilter) == true)
      {
        this.SaveUpdatedFilters(new List<FilterViewModel> { editedFilter });
        this._listViewController.Remove(filterViewModel);
        this._listViewController.Add(editedFilter);
        this._listViewController.UnSelectAll();
      }
    }

    internal bool AddOrEditFilterInDialog(FilterViewModel filterToEdit, out FilterViewModel editedFilter)
    {
      // The dialog controller is disposed when this method returns; the data sources passed to it
      // stay owned by this controller.
      using var editFilterController = this.ControllerBuilder.CreateControllerOfType<FilterVerwaltungDialogController>();
      editFilterController.SetDatasources(this._availableAssigneesDatasource, this._availableGruppenDatasource, this._availableChangeDateRangesDatasource, this._availablePrioritiesListViewController, this._availableReminderDateRangesDatasource, this._availableStatusesListViewController, this._ticketReadItemsDatasource);

      // editedFilter is the clone even when false is returned; both callers only use it on true.
      editedFilter = filterToEdit.DeepClone();
      editFilterController.SetItemToEdit(editedFilter);
      // Only a commit command counts as success; any other result returns false.
      if (this._dialogWindowService.ShowDialog(editFilterController).Command is CommitFilterVerwaltungDialogControllerCommand)
      {
        return true;
      }

      return false;
    }

    private IEnumerable<ReminderDateRangeViewModel> GetReminderDateRanges()
    {
      // One entry per enum value, none excluded.
      return Enum.GetValues(typeof(ReminderDateRange)).Cast<ReminderDateRange>()
        .Select(x => new ReminderDateRangeViewModel(x));
    }

    private IEnumerable<TicketReadViewModel> GetTicketReadItems()
    {
      // Unbestimmt is left out, so it cannot be picked in the dialog.
      return Enum.GetValues(typeof(TicketRead)).Cast<TicketRead>().Where(x => x != TicketRead.Unbestimmt).Select(x => new TicketReadViewModel(x));
    }

    private IEnumerable<ChangeDateRangeViewModel> GetChangeDateRanges()
    {
      return Enum.GetValues(typeof(ChangeDateDirection)).Cast<ChangeDateDirection>().Select(x => new ChangeDateRangeViewModel(x));
    }

    private IEnumerable<AssigneeViewModel> GetAssignees()
    {
      // The extra no-assignee entry is appended after the agents. OrderBy on a bool sorts false
      // before true, so that entry (the only one giving false) leads, and the agents follow by
      // AgentName. Example: agents B and A give no-assignee, A, B.
      AssigneeViewModel noAssigneeViewModel = new AssigneeViewModel(new Core.Contracts.Shared.User(new BenutzerKey(-5), Properties.Resources.Filterverwaltung_Benutzerzuweisung_OhneBenutzerzuweisung));
      return AgentService.GetAgents(this._userAccountService.ConnectedMandantKey).Select(x => new AssigneeViewModel(new Core.Contracts.Shared.User(x.Key, x.Name))).Concat(noAssigneeViewModel.Yield()).OrderBy(assigneeViewModel => assigneeViewModel != noAssigneeViewModel).ThenBy(assigneeViewModel => assigneeViewModel.AgentName);
    }

    private IEnumerable<TicketStatusViewModel> GetStatuses()
    {
      var statuses = new StatusListAggregate();
      // Initialize runs before GetStatuses is read.
      statuses.Initialize();
      return statuses.GetStatuses().Select(x => new TicketStatusViewModel(x));
    }

    private IEnumerable<TicketPriorityViewModel> GetPriorities()
    {
      // NA is excluded from the selectable priorities.
      return Enum.GetValues(typeof(TicketPriority)).Cast<TicketPriority>()
        .Where(x => x != TicketPriority.NA).Select(x => new TicketPriorityViewModel(x));
    }

    private IEnumerable<FilterViewModel> GetFilters()
    {
      // ToList runs the DTO mapping once before the view models are built. Selected values are
      // looked up in the already loaded data sources, so a stored value not found there ends up
      // null or is left out of the selected collections.
      return this._benutzerSuchfilterDataGateway
        .GetBenutzerFilterTicketsystem(this._userAccountService.CurrentUser.BenutzerKey)
        .Select(x => BenutzerTicketFilterMapper.MapToTicketFilter(x))
        .ToList()
        .Select(x =>
          {
            var queryModel = x.Model;
            // FirstOrDefault gives null when a stored enum value has no entry. Example: a stored
            // read state of Unbestimmt gives a null SelectedTicketRead, because GetTicketReadItems
            // excludes it.
            FilterViewModel filterViewModel = new FilterViewModel(x.BenutzerSuchfilterKey)
            {
              Name = queryModel.Name,
              AssigneeEnabled = queryModel.AssigneeEnabled,
              CreatorEnabled = queryModel.CreatorEnabled,
              SearchString = queryModel.SearchString,
              TicketReadEnabled = queryModel.TicketReadEnabled,
              ChangeDateEnabled = queryModel.ChangeDateEnabled,
              SearchStringEnabled = queryModel.SearchStringEnabled,
              ReminderDateEnabled = queryModel.ReminderDateEnabled,
              SelectedTicketRead = this._ticketReadItemsDatasource
                .FirstOrDefault(range => range.Value == queryModel.SelectedTicketRead),
              SelectedChangeDateRange = this._availableChangeDateRangesDatasource.FirstOrDefault(range => range.Value == queryModel.SelectedChangeDateDirection),
              SelectedChangeDateAmountOfDays = queryModel.SelectedChangeDateAmountOfDays,
              SelectedReminderDateRange = this._availableReminderDateRangesDatasource.FirstOrDefault(range => range.Value == queryModel.SelectedReminderDateRange),
              Sort = queryModel.Sort
            };

            // Stored assignee and creator keys are looked up unless they are zero, so the "no
            // assignee" entry (a negative key) comes back too. A key that is missing from the
            // current agents gives null.
            if (queryModel.SelectedAssignee != 0)
            {
              filterViewModel.SelectedAssignee = this._availableAssigneesDatasource.FirstOrDefault(y => y.Key.kBenutzer == queryModel.SelectedAssignee);
            }
            if (queryModel.SelectedCreator != 0)
            {
              filterViewModel.SelectedCreator = this._availableAssigneesDatasource.FirstOrDefault(y => y.Key.kBenutzer == queryModel.SelectedCreator);
            }
            // A null or empty stored list leaves the selected collection as the view model created
            // it.
            if ((queryModel.SelectedLabels != null) && queryModel.SelectedLabels.Any())
            {
              filterViewModel.SelectedGruppen.AddRange(
              this._availableGruppenDatasource.Where(y => queryModel.SelectedLabels.Contains(y.GruppeKey)));
            }
            if ((queryModel.SelectedPriorities != null) && queryModel.SelectedPriorities.Any())
            {
              filterViewModel.SelectedPriorities.AddRange(
              this._availablePrioritiesListViewController.DataSource.Where(y => queryModel.SelectedPriorities.Contains(y.Priority)));
            }
            if ((queryModel.SelectedStatuses != null) && queryModel.SelectedStatuses.Any())
            {
              filterViewModel.SelectedStatuses.AddRange(this._availableStatusesListViewController.DataSource.Where(y => queryModel.SelectedStatuses.Contains(y.StatusKey.Identifier)));
            }

            return filterViewModel;
          })
        .OrderBy(x => x.Sort, ListSortDirection.Ascending);
    }

    private void DeleteFilters(List<FilterViewModel> deletedFilters)
    {
      IEnumerable<BenutzerSuchfilterKey> filterKeys = deletedFilters.Select(x => x.Key);
      // The keys are a lazy projection of the given list and are enumerated by the gateway.
      this._benutzerSuchfilterDataGateway.DeleteBenutzerFilter(filterKeys);
    }

    private void SaveUpdatedFilters(IList<FilterViewModel> changedFilters)
    {
      // The projection is lazy, so the mapping runs when the gateway enumerates it.
      var sucheFiltern = changedFilters.Select(x =>
      {
        // Sort is kept as the view model holds it; a reorder has set it to the new positions.
        var queryModel = FilterModelMapper.ToModel(x);
        var filterContainer = new FilterContainer
        {
          Model = queryModel,
          Modus = SuchfilterModus.Benutzer,
          BenutzerKey = this._userAccountService.CurrentUser.BenutzerKey,
          SuchfilterTyp = SuchfilterTyp.Ticketsystem,
          FilterBezeichnung = queryModel.Name,
          BenutzerSuchfilterKey = x.Key,
        };
        return BenutzerTicketFilterMapper.MapFromTicketFilter(filterContainer);
      });

      this._benutzerSuchfilterDataGateway.UpdateBenutzerFilter(sucheFiltern);
    }

    /// <summary>
    /// Uses the same mapping as SaveUpdatedFilters but passes the result to InsertBenutzerFilter;
    /// in this code only AddFilter calls it.
    /// </summary>
    private void SaveCreatedFilters(List<FilterViewModel> changedFilters)
    {
      var sucheFiltern = changedFilters.Select((x) =>
      {
        var queryModel = FilterModelMapper.ToModel(x);
        var filterContainer = new FilterContainer
        {
          Model = queryModel,
          Modus = SuchfilterModus.Benutzer,
          BenutzerKey = this._userAccountService.CurrentUser.BenutzerKey,
          SuchfilterTyp = SuchfilterTyp.Ticketsystem,
          FilterBezeichnung = queryModel.Name,
          BenutzerSuchfilterKey = x.Key,
        };
        return BenutzerTicketFilterMapper.MapFromTicketFilter(filterContainer);
      });

      this._benutzerSuchfilterDataGateway.InsertBenutzerFilter(sucheFiltern);
    }

    private void OnSelectedFilterChanged(FilterViewModel e)
    {
      // The argument may be null, which means that no filter is selected.
      this.SelectedFiltersChanged?.Invoke(this, e);
    }

    internal void UnselectAllOnFilterSynchronization()
    {
      this._listViewController.UnSelectAll();
    }

    /// <summary>
    /// Null when nothing is selected or when the selected key has no stored filter.
    /// </summary>
    internal FilterModel GetSelectedFilter()
    {
      return this.GetSelectedFilterContainer()
        ?.Model;
    }

    internal FilterContainer GetSelectedFilterContainer()
    {
      // The filter is read back from storage, not from the view model, so the result reflects the
      // last saved state.
      List<BenutzerSuchfilterKey> selectedItems = this._listViewController.ViewModel.SelectedItems.Select(x => x.Key).ToList();

      // SingleOrDefault gives null when no stored filter matches and throws if more than one
      // selected key matches, so this needs at most one selected filter.
      BenutzerSucheFilterDto dto =
          this._benutzerSuchfilterDataGateway
            .GetBenutzerFilterTicketsystem(this._userAccountService.CurrentUser.BenutzerKey)
            .SingleOrDefault(x => selectedItems.Contains(x.BenutzerSuchfilterKey));

      if (dto == null)
      {
        return null;
      }

      return BenutzerTicketFilterMapper.MapToTicketFilter(dto);
    }

    protected override async Task OnInitializeAsync()
    {
      // Lookups and the base initialization run in parallel. The filter list waits for all of them
      // because GetFilters resolves stored values against them.
      await Task.WhenAll(this._availableAssigneesDatasource.RefreshDataAsync(), this._availableChangeDateRangesDatasource.RefreshDataAsync(), this._availableReminderDateRangesDatasource.RefreshDataAsync(), this._ticketReadItemsDatasource.RefreshDataAsync(), base.OnInitializeAsync(), this._availableStatusesListViewController.RefreshDataAsync(), this._availablePrioritiesListViewController.RefreshDataAsync(), this._availableGruppenDatasource.RefreshDataAsync()).ConfigureAwait(false);
      await this._listViewController.DataSource.RefreshDataAsync().ConfigureAwait(false);
    }

    internal void SaveCurrentSortedDatasourceOnReorder(
      IList<FilterViewModel> filterList)
    {
      // A null list saves nothing.
      if (filterList == null)
      {
        return;
      }

      // Each filter's Sort becomes its position in the reordered list (0, 1, 2 in display order).
      for (var index = 0; index < filterList.Count; index++)
      {
        filterList[index].Sort = index;
      }

      // The whole list is saved, not just the moved filter, so every Sort value matches the new
      // order.
      this.SaveUpdatedFilters(filterList);
    }

    protected override void Dispose(bool disposing)
    {
      // Ends the selection subscription from RegisterListeners, if there is one.
      this._selectionObservable?.Dispose();
      base.Dispose(disposing);
    }

    internal void DeleteCurrentlySelectedFilter(List<FilterViewModel> filterViewModels)
    {
      // The resource text is formatted with a line break as argument 0 and the filter names,
      // joined by line breaks, as argument 1.
      string dialogBody = string.Format(
        CultureInfo.CurrentCulture,
        Properties.Resources.Gruppe_Löschen_Abfrage_Text,
        Environment.NewLine,
        string.Join(Environment.NewLine, filterViewModels.Select(filterViewModel => filterViewModel.Name)));

      DialogResult buttonResult = this._messageWindowService.ShowMessage(
        dialogBody,
        Properties.Resources.Gruppe_Löschen_Abfrage_Titel,
        MessageBoxButton.YesNo,
        MessageBoxIcon.Question,
        defaultResult: DialogResult.No,
        autoHideMode: MessageBoxAutoHideMode.Off,
        autoHideKey: new MessageBoxAutoHideKey("CYLATRO.Wawi.Organizer.Ticket.NavBarGroup.GruppeTree.GruppeTreeController.FilterDeletionMessageBox"));

      // Only an explicit Yes deletes anything.
      if (buttonResult == DialogResult.Yes)
      {
        // Storage is updated first, then the list. Listeners are then told, with null, that no
        // filter is selected.
        this.DeleteFilters(filterViewModels);
        this._listViewController.RemoveRange(filterViewModels);
        this._listViewController.UnSelectAll();
        this.OnSelectedFilterChanged(e: default(FilterViewModel));
      }
    }

    private void OnSelectedFilterChanged(ItemSelectionChangedEventArgs<FilterViewModel> e)
    {
      // The single item selected after the change is passed on. An empty selection gives null, and
      // SingleOrDefault throws if several items are selected.
      this.OnSelectedFilterChanged(e?.ItemsSelectedAfter?.SingleOrDefault());
    }

    internal void MoveSelectedFilter(SortDirection parameter)
    {
      // IsMoveOperationValid returns false for an empty selection or a move past either end. It
      // throws when more than one filter is selected or the data source is not an IList.
      if (!this.IsMoveOperationValid(parameter))
      {
        return;
      }

      if (this._listViewController.ViewModel.SelectedItems.Count != 1)
      {
        return;
      }

      switch (parameter)
      {
        case SortDirection.Up:
          // Up moves one place toward the top (index minus one), and Down moves one place toward
          // the end.
          this.MoveFilter(itemToMove: this._listViewController.ViewModel.SelectedItems[0], shift: -1);
          break;
        case SortDirection.Down:
          this.MoveFilter(itemToMove: this._listViewController.ViewModel.SelectedItems[0], shift: 1);

          break;
        default:
          throw new ArgumentOutOfRangeException(nameof(parameter));
      }
    }

    private void MoveFilter(FilterViewModel itemToMove, int shift)
    {
      CodeGuard.ArgumentNotNull(itemToMove, nameof(itemToMove));
      // A zero shift is refused because it would move nothing.
      if (shift == 0)
      {
        throw new ArgumentOutOfRangeException(nameof(shift));
      }

      // The item is moved in place only when the list's data source is an IList. The list is then
      // saved with new Sort values, and the item is selected again.
      if (this._listViewController.ViewModel.DataSource is IList<FilterViewModel> temp)
      {
        int idx = temp.IndexOf(itemToMove);
        // Example: with shift -1, the item at index 2 moves to index 1, and the save then rewrites
        // Sort as 0, 1, 2 across the list.
        temp.Move(idx, idx + shift);
        this.SaveCurrentSortedDatasourceOnReorder(temp);
        this._listViewController.Select(itemToMove);
      }
    }

    internal bool IsMoveOperationValid(SortDirection direction)
    {
      if (this._listViewController.ViewModel.SelectedItems.IsEmpty())
      {
        return false;
      }

      if (this._listViewController.ViewModel.DataSource is IList<FilterViewModel> tempDataSource && this._listViewController.ViewModel.SelectedItems.Count == 1)
      {
        var selectedFilterViewModel = this._listViewController.ViewModel.SelectedItems[0];
        int idx = tempDataSource.IndexOf(selectedFilterViewModel);
        int directionalShift = direction == SortDirection.Down ? 1 : -1;

        // ElementAtOrDefault returns null outside the list, so moving up from index 0 (which
        // checks index -1) or down from the last item gives false. Example: with three filters and
        // index 2 selected, Down checks index 3 and returns false.
        return tempDataSource.ElementAtOrDefault(idx + directionalShift) != null;
      }

      // Reached when several filters are selected or the data source is not an IList.
      throw new InvalidOperationException("Es muss immer genau 1 Filter ausgewählt werden.");
    }

    internal void RestoreFilter(BenutzerSuchfilterKey selectedFilter)
    {
      // Matching is by key, so this finds the filter after a reload has created new view model
      // instances. An unknown key leaves the selection as it is.
      FilterViewModel filter = this._listViewController.DataSource.SingleOrDefault(filterViewModel => filterViewModel.Key == selectedFilter);
      if (filter != null)
      {
        this._listViewController.Select(filter);
      }
    }

    internal void RegisterListeners()
    {
      // Must be called before list selection changes raise SelectedFiltersChanged.
      this._selectionObservable =
        this._listViewController.WhenSelectionChanged
          .Subscribe(this.OnSelectedFilterChanged);
    }

    internal void RequestReloadGruppen()
    {
      // Groups are reloaded before the filter list, so GetFilters matches stored group keys
      // against the new groups. The list selection is not restored.
      this._availableGruppenDatasource.RefreshData();
      this._listViewController.RefreshData(restoreSelection: false);
    }

    #endregion
  }
}
