/*
 * Holds the filter panel's bindable state: the choice lists from the controller, the selected
 * location, sort column and direction, the search text with its placeholder, the enable flags and
 * the quick filters. The constructor picks defaults: sort by ticket subject, descending, search
 * all content, and one quick filter entry per `TicketListQuickFilter` value. Every setter goes
 * through `SetField` from the base class. The controller writes these properties and other
 * listeners read them after its messages.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.ViewModels;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.FilterView
{
    public sealed class TicketListFilterViewModel : WawiViewModelBase
    {
        private string _filterString;
        private FilterLocationViewModel _selectedFilterLocation;
        private string _filterBoxNullText;
        private bool _filterStringEnabled = true;
        private bool _availableFilterLocationsEnabled = true;
        /// <summary>
        /// Both quick filter lists start empty rather than null, so they can be read before any
        /// selection or restore.
        /// </summary>
        private IList<QuickFilterViewModel> _selectedQuickFilter = new List<QuickFilterViewModel>();
        private IList<QuickFilterViewModel> _quickFilters = new List<QuickFilterViewModel>();

        private TicketListSortingDirectionViewModel _selectedSortingDirection;
        private TicketListSortingColumnViewModel _selectedSortingColumn;

        internal TicketListFilterViewModel(ObservableDataSource<FilterLocationViewModel> availableFilterLocationsDatasource,
            ObservableDataSource<TicketListSortingColumnViewModel> availableSortingColumnsDatasource,
            ObservableDataSource<TicketListSortingDirectionViewModel> availableSortingDirectionsDatasource,
            TicketListFilterCommands ticketListFilterCommands)
        {
            AvailableFilterLocationsDatasource = availableFilterLocationsDatasource;
            TicketListFilterCommands = ticketListFilterCommands;

            AvailableSortingColumnsDatasource = availableSortingColumnsDatasource;
            AvailableSortingDirectionsDatasource = availableSortingDirectionsDatasource;
            // `Single` needs exactly one matching entry in each supplied list; a list without a
            // TicketSubject column, a Descending direction or an AllContent location throws here.
            SelectedSortingColumn = availableSortingColumnsDatasource.Single(x => x.EnumMember == SortingColumn.TicketSubject);
            SelectedSortingDirection = availableSortingDirectionsDatasource.Single(x => x.EnumMember == SortingDirection.Descending);

            SelectedFilterLocation = availableFilterLocationsDatasource.Single(x => x.EnumMember == FilterLocation.AllContent);

            // The quick filter list is built from all enum values, so adding a
            // `TicketListQuickFilter` member adds an entry with no other change.
            QuickFilters = new List<QuickFilterViewModel>(EnumExtensions.GetAllEnumValues<TicketListQuickFilter>().Select(x =>
            {
                return new QuickFilterViewModel(x);
            }));
        }

        public ObservableDataSource<FilterLocationViewModel> AvailableFilterLocationsDatasource { get; }

        public TicketListFilterCommands TicketListFilterCommands { get; }

        public ObservableDataSource<TicketListSortingColumnViewModel> AvailableSortingColumnsDatasource { get; }

        public ObservableDataSource<TicketListSortingDirectionViewModel> AvailableSortingDirectionsDatasource { get; }

        public FilterLocationViewModel SelectedFilterLocation
        {
            get => _selectedFilterLocation;
            set => SetField(ref _selectedFilterLocation, value);
        }

        public string FilterString
        {
            get => _filterString;
            set => SetField(ref _filterString, value);
        }

        public string FilterBoxNullText
        {
            get => _filterBoxNullText;
            set => SetField(ref _filterBoxNullText, value);
        }

        public bool FilterStringEnabled
        {
            get => _filterStringEnabled;
            set => SetField(ref _filterStringEnabled, value);
        }

        public bool AvailableFilterLocationsEnabled
        {
            get => _availableFilterLocationsEnabled;
            set => SetField(ref _availableFilterLocationsEnabled, value);
        }

        public IList<QuickFilterViewModel> SelectedQuickFilter
        {
            get => _selectedQuickFilter;
            set => SetField(ref _selectedQuickFilter, value);
        }

        public TicketListSortingColumnViewModel SelectedSortingColumn
        {
            get => _selectedSortingColumn;
            set => SetField(ref _selectedSortingColumn, value);
        }

        public TicketListSortingDirectionViewModel SelectedSortingDirection
        {
            get => _selectedSortingDirection;
            set => SetField(ref _selectedSortingDirection, value);
        }

        public IList<QuickFilterViewModel> QuickFilters
        {
            get => _quickFilters;
            set => SetField(ref _quickFilters, value);
        }

        /// <summary>
        /// Maps the saved enum values to the existing entries in `QuickFilters`, so the selection
        /// refers to the same objects the view shows. Values with no entry are ignored, and the
        /// property gets a new list instead of changing the old one. Example: with the saved values
        /// A and B, where only A has an entry, the selection holds just that entry.
        /// </summary>
        public void SelectQuickFilters(IList<TicketListQuickFilter> quickFilters)
        {
            SelectedQuickFilter = QuickFilters
                .Where(x => quickFilters.Contains(x.QuickFilter)).ToList();
        }
    }
}
