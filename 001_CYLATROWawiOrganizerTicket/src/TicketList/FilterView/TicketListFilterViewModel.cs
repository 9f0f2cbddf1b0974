/*
 * Holds the filter panel's state: search text, placeholder, enabled flags, filter location, sort
 * column and direction, and the quick-filter selection. Every settable property stores its value
 * through the base class's SetField. The constructor picks defaults from the data sources the
 * controller passes in: received date descending and the Gruppenbaum location. It also creates
 * four quick filters. The controller writes these properties when selections change and when saved
 * settings are restored.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.ViewModels;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.FilterView;

public sealed class TicketListFilterViewModel : WawiViewModelBase
{
    private string? _filterString;
    private FilterLocationViewModel? _selectedFilterLocation;
    private string? _filterBoxNullText;
    private TicketListSortingDirectionViewModel _selectedSortingDirection;
    private TicketListSortingColumnViewModel? _selectedSortingColumn;
    private bool _filterStringEnabled = true;
    private bool _availableFilterLocationsEnabled = true;
    /// <summary>
    /// Filled by SelectQuickFilters with QuickFilterViewModel items typed as object.
    /// </summary>
    private IList<object?> _selectedQuickFilter = new List<object?>();
    private IList<QuickFilterViewModel> _quickFilters = new List<QuickFilterViewModel>();

    /// <summary>
    /// Only the controller creates this. Its data sources must contain the default members picked
    /// below.
    /// </summary>
    internal TicketListFilterViewModel(
        ObservableDataSource<FilterLocationViewModel> availableFilterLocationsDatasource,
        ObservableDataSource<TicketListSortingColumnViewModel> availableSortingColumnsDatasource,
        ObservableDataSource<TicketListSortingDirectionViewModel> availableSortingDirectionsDatasource,
        TicketListFilterCommands ticketListFilterCommands)
    {
        this.AvailableFilterLocationsDatasource = availableFilterLocationsDatasource;
        this.TicketListFilterCommands = ticketListFilterCommands;
        this.AvailableSortingColumnsDatasource = availableSortingColumnsDatasource;
        this.AvailableSortingDirectionsDatasource = availableSortingDirectionsDatasource;
        // Single throws unless each default member occurs exactly once. The controller supplies
        // Received, Descending and Gruppenbaum once each.
        this.SelectedSortingColumn = availableSortingColumnsDatasource.Single(x => x.EnumMember == SortingColumn.Received);
        this.SelectedSortingDirection = availableSortingDirectionsDatasource.Single(x => x.EnumMember == SortingDirection.Descending);
        this.SelectedFilterLocation = availableFilterLocationsDatasource.Single(x => x.EnumMember == FilterLocation.Gruppenbaum);
        // These four are the only quick filters SelectQuickFilters can pick from, unless
        // QuickFilters is replaced.
        this.QuickFilters = new List<QuickFilterViewModel>()
        {
            new(TicketListQuickFilter.OhneBearbeiter),
            new(TicketListQuickFilter.MitBearbeiter),
            new(TicketListQuickFilter.GeloesteTickets),
            new(TicketListQuickFilter.OffeneTickets),
        };
    }

    public ObservableDataSource<FilterLocationViewModel> AvailableFilterLocationsDatasource { get; }

    public TicketListFilterCommands TicketListFilterCommands { get; }

    public ObservableDataSource<TicketListSortingColumnViewModel> AvailableSortingColumnsDatasource { get; }

    public ObservableDataSource<TicketListSortingDirectionViewModel> AvailableSortingDirectionsDatasource { get; }

    public FilterLocationViewModel? SelectedFilterLocation
    {
        get { return _selectedFilterLocation; }
        set { SetField(ref _selectedFilterLocation, value); }
    }

    public string? FilterString
    {
        get { return _filterString; }
        set { SetField(ref _filterString, value); }
    }

    public string? FilterBoxNullText
    {
        get { return _filterBoxNullText; }
        set { SetField(ref _filterBoxNullText, value); }
    }

    public bool FilterStringEnabled
    {
        get { return _filterStringEnabled; }
        set { SetField(ref _filterStringEnabled, value); }
    }

    public bool AvailableFilterLocationsEnabled
    {
        get { return _availableFilterLocationsEnabled; }
        set { SetField(ref _availableFilterLocationsEnabled, value); }
    }

    /// <summary>
    /// Replaced as a whole rather than edited in place, so setting it sends one change through
    /// SetField.
    /// </summary>
    public IList<object?> SelectedQuickFilter
    {
        get { return _selectedQuickFilter; }
        set { SetField(ref _selectedQuickFilter, value); }
    }

    public TicketListSortingColumnViewModel? SelectedSortingColumn
    {
        get { return _selectedSortingColumn; }
        set { SetField(ref _selectedSortingColumn, value); }
    }

    public TicketListSortingDirectionViewModel SelectedSortingDirection
    {
        get { return _selectedSortingDirection; }
        set { SetField(ref _selectedSortingDirection, value); }
    }

    public IList<QuickFilterViewModel> QuickFilters
    {
        get { return _quickFilters; }
        set { SetField(ref _quickFilters, value); }
    }

    /// <summary>
    /// Matches by enum value and replaces the whole list, so filters not in the argument are
    /// deselected. For example, [OffeneTickets] selects just that one of the four.
    /// </summary>
    public void SelectQuickFilters(IList<TicketListQuickFilter> quickFilters)
    {
        this.SelectedQuickFilter = this.QuickFilters.Where(x => quickFilters.Contains(x.QuickFilter)).OfType<object?>().ToList();
    }
}
