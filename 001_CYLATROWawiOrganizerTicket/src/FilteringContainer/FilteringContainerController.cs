/*
 * Composes the ticket list's left pane from two child controllers: a saved-filter controller it
 * builds itself and a group tree it receives. Their change events become this controller's
 * FiltersChanged, each carrying only the side that changed (filter or groups, with the other
 * null), and the view model's paper bin switch becomes PaperbinSelectionChanged. The remaining
 * members pass questions and updates straight to the child that owns the data. Initialization
 * registers the filter listeners, then initializes both children together before the base
 * initialization.
 */
using CYLATRO.Data.DataGateway.Contracts.Benutzer;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.TableListView;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter;
using CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung;
using CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree;
using CYLATRO.Wawi.Organizer.Ticket.Shared;
using CYLATRO.Wawi.UserManagement.Contracts;
using Easy.MessageHub;
using Events = CYLATRO.Wawi.Organizer.Ticket.Events;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer;

/// <summary>
/// Joins the left pane for the main screen: a selected saved filter or a changed group selection becomes
/// <see cref="FiltersChanged"/>, the paper bin switch <see cref="PaperbinSelectionChanged"/>; the group questions go to
/// the group tree, the filter questions to the saved filters.
/// </summary>
public sealed class FilteringContainerController : WawiContentControllerBase<FilteringContainerViewModel>
{
    /// <summary>
    /// Created here and owned by this controller, unlike the group tree, which is injected.
    /// </summary>
    private readonly FilterQuickSelectionController _filterQuickSelectionController;
    private readonly GruppeTreeController _gruppeTreeController;

    public FilteringContainerController(
        IDialogWindowService dialogWindowService,
        IUserAccountService userAccountService,
        IBenutzerSuchfilterDataGateway benutzerSuchfilterDataGateway,
        IListViewController<FilterViewModel> filterListViewController,
        ITableListViewController<TicketPriorityViewModel> prioritiesListViewController,
        ITableListViewController<TicketStatusViewModel> statusesListViewController,
        IMessageHub publisher,
        IMessageWindowService messageWindowService,
        GruppeTreeController gruppeTreeController)
    {
        _filterQuickSelectionController = new FilterQuickSelectionController(dialogWindowService, userAccountService, benutzerSuchfilterDataGateway,
            filterListViewController, prioritiesListViewController, statusesListViewController, publisher, messageWindowService);
        _gruppeTreeController = gruppeTreeController;

        // The pane's view model wraps both children's view models, so both children must exist
        // before this line.
        ViewModel = new FilteringContainerViewModel(_filterQuickSelectionController.ViewModel, _gruppeTreeController.ViewModel);
        ViewModel.PaperbinRequestedChanged += (_, requested) => PaperbinSelectionChanged?.Invoke(this, new Events.PaperbinSelectionChangedEventArgs(requested));
        // Reads the selected filter at the moment the event fires; the group part of the args is
        // null, so this event alone does not carry the current groups.
        _filterQuickSelectionController.SelectedFiltersChanged += (_, _) =>
            FiltersChanged?.Invoke(this, new Events.TicketListFilterChangedEventArgs(_filterQuickSelectionController.GetSelectedFilter(), null));
        // Mirror case: the current groups are sent and the filter part is null.
        _gruppeTreeController.SelectedGruppenChanged += (_, _) =>
            FiltersChanged?.Invoke(this, new Events.TicketListFilterChangedEventArgs(null, GetCurrentlySelectedGruppen()));

        AddChildControllers(_filterQuickSelectionController, _gruppeTreeController);
    }

    /// <summary>
    /// Raised for both a saved-filter change and a group change; the args show which one by which
    /// part is non-null.
    /// </summary>
    internal event EventHandler<Events.TicketListFilterChangedEventArgs> FiltersChanged;

    internal event EventHandler<Events.PaperbinSelectionChangedEventArgs> PaperbinSelectionChanged;

    /// <summary>Set by the main screen while the list shows the paper bin.</summary>
    internal bool IsPaperbinActive { get; set; }

    internal bool AnyFilterSelected() => _filterQuickSelectionController.IsAnyFilterSelected;

    /// <summary>
    /// Builds the group collection just to count it; true when the tree has at least one selected
    /// group.
    /// </summary>
    internal bool AnyGruppenSelected() => GetCurrentlySelectedGruppen().Count > 0;

    internal IReadOnlyCollection<GruppeModel> GetCurrentlySelectedGruppen() => _gruppeTreeController.GetCurrentlySelectedGruppen();

    internal IReadOnlyCollection<GruppeModel> GetAllSelectedGruppenAndTheirChildren(IReadOnlyCollection<GruppeModel> gruppen) =>
        _gruppeTreeController.GetAllSelectedGruppenAndTheirChildren(gruppen);

    /// <summary>
    /// Copied into a new list, so callers can change it without touching the tree's collection.
    /// </summary>
    internal List<GruppeModel> GetGruppeModels() => _gruppeTreeController.GetGruppeModels().ToList();

    internal FilterModel GetSelectedFilter() => _filterQuickSelectionController.GetSelectedFilter();

    internal FilterContainer GetSelectedFilterContainer() => _filterQuickSelectionController.GetSelectedFilterContainer();

    internal void UnselectAllUserFiltersOnFilterSynchronization() => _filterQuickSelectionController.UnselectAllOnFilterSynchronization();

    internal void SetTicketGelesenmodus(TicketGelesenmodus gelesenmodus) => _gruppeTreeController.SetTicketGelesenmodus(gelesenmodus);

    /// <summary>Reloads the groups; the saved filters match their groups against the fresh ones.</summary>
    internal async Task RefreshGruppenAsync()
    {
        await _gruppeTreeController.RefreshGruppenAsync().ConfigureAwait(false);
        // A failing tree reload throws at the await above, and the saved filters are then not
        // asked to reload.
        _filterQuickSelectionController.RequestReloadGruppen();
    }

    internal Task UpdateGruppenUnseenChangesCountForChangedTicketsAsync(IEnumerable<TicketlisteEntity> tickets) =>
        _gruppeTreeController.UpdateGruppenUnseenChangesCountForChangedTicketsAsync(tickets);

    internal Task UpdateUnreadTicketsCountForChangedTicketGruppenAsync(IEnumerable<TicketlisteEntity> tickets) =>
        _gruppeTreeController.UpdateUnreadTicketsCountForChangedTicketGruppenAsync(tickets);

    /// <summary>Brings back the pane as the user left it: the saved filter, the selected groups and the tree mode.</summary>
    internal void RestoreFilter(TicketListFilterDto settings)
    {
        // A missing saved state leaves the pane as it is.
        if (settings is null)
        {
            return;
        }

        // The tree mode comes from the saved ShowAllLabelsInTree flag and is set before the
        // selected groups are restored.
        ViewModel.GruppenTreeViewModel.ShowAllGruppen = settings.ShowAllLabelsInTree;
        _gruppeTreeController.RestoreSelectedGruppen(settings.SelectedLabels);
        // Without a saved user filter the current filter selection stays untouched.
        if (settings.SelectedUserFilter is not null)
        {
            _filterQuickSelectionController.RestoreFilter(settings.SelectedUserFilter);
        }
    }

    protected override async Task OnInitializeAsync()
    {
        _filterQuickSelectionController.RegisterListeners();
        // Both children start together; the base initialization waits until both have finished,
        // and a failure in either propagates here.
        await Task.WhenAll(_filterQuickSelectionController.InitializeAsync(), _gruppeTreeController.InitializeAsync()).ConfigureAwait(false);
        await base.OnInitializeAsync().ConfigureAwait(false);
    }
}
