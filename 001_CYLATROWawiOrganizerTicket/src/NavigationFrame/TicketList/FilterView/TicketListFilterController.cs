/*
 * Builds the ticket list filter panel's view model with fixed choices for search location, sort
 * column and sort direction. It then keeps the search box's enabled state, location and
 * placeholder text in step with paperbin, label and saved-filter selection. The handlers store
 * that selection in `_isPaperbinActive`, `_currentSelectedLabels` and `_currentSelectedFilter`,
 * and `UpdateFilterBoxNullText` reads these fields, so they must be set before it runs. The Accept
 * and Clear methods write to the view model and then publish empty messages through the hub, so
 * listeners read the new values from the view model. `RestoreFilter` applies saved settings and
 * skips any value not found among the choices.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Easy.MessageHub;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.ViewModels;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.FilterView
{
    internal sealed class TicketListFilterController : WawiContentControllerBase<TicketListFilterViewModel>
    {
        private readonly IMessageHub _publisher;

        /// <summary>
        /// Labels from the last filter-changed message; null until the first message arrives.
        /// </summary>
        private List<GruppeModel> _currentSelectedLabels;

        private FilterModel _currentSelectedFilter;

        private bool _isPaperbinActive;

        public TicketListFilterController(IMessageHub publisher)
        {
            _publisher = publisher;
            // The search can look in all ticket subjects, all content, or the current ticket
            // subject; each value appears once, so the `Single` lookups below find exactly one
            // entry.
            var availableFilterLocationsDatasource = new ObservableDataSource<FilterLocationViewModel>(new List<Core.Contracts.Ticketlist.FilterLocation>
            {
                Core.Contracts.Ticketlist.FilterLocation.AllTicketSubjects,
                Core.Contracts.Ticketlist.FilterLocation.AllContent,
                Core.Contracts.Ticketlist.FilterLocation.CurrentTicketSubject
            }.Select(x =>
            {
                return new FilterLocationViewModel(x);
            }));

            var availableSortingColumnsDatasource = new ObservableDataSource <TicketListSortingColumnViewModel>(new List<TicketListSortingColumnViewModel>
            {
                new(Core.Contracts.Ticketlist.SortingColumn.TicketSubject),
                new(Core.Contracts.Ticketlist.SortingColumn.TicketUpdatedAt),
                new(Core.Contracts.Ticketlist.SortingColumn.TicketCreatedAt),
            });

            var availableSortingDirectionsDatasource = new ObservableDataSource<TicketListSortingDirectionViewModel>(new List<TicketListSortingDirectionViewModel>
            {
                new(Core.Contracts.Ticketlist.SortingDirection.Ascending),
                new(Core.Contracts.Ticketlist.SortingDirection.Descending)
            });

            // The commands get this controller so that view actions can call back into its
            // internal methods.
            var ticketListFilterCommands = new TicketListFilterCommands(this);

            var viewModel = new TicketListFilterViewModel(availableFilterLocationsDatasource,
                availableSortingColumnsDatasource,
                availableSortingDirectionsDatasource,
                ticketListFilterCommands)
            {
                FilterBoxNullText = string.Format(CultureInfo.CurrentCulture, Resources.TicketlisteFilter_Suchbox_NullText_AlleLabelsDurchsuchen)
            };

            ViewModel = viewModel;
        }

        /// <summary>
        /// Entering the paperbin locks the location picker and shows the paperbin placeholder.
        /// Leaving it unlocks the picker and empties the search text by setting the property,
        /// without publishing a filter-string message.
        /// </summary>
        internal void HandlerPaperbinSelectionChanged(bool paperbinIsSelected)
        {
            if (paperbinIsSelected)
            {
                _isPaperbinActive = true;
                ViewModel.AvailableFilterLocationsEnabled = false;
                UpdateFilterBoxNullText();
            }
            else
            {
                _isPaperbinActive = false;
                ViewModel.AvailableFilterLocationsEnabled = true;
                ViewModel.FilterString = null;
                UpdateFilterBoxNullText();
            }
        }

        /// <summary>
        /// For a saved filter, a search that is already running is cleared and the search is
        /// widened to all content. Because the location becomes AllContent, the placeholder then
        /// falls back to the "search all labels" text.
        /// </summary>
        private void PrepareSchnellsucheForFilterSelection()
        {
            if (_currentSelectedFilter != null)
            {
                ViewModel.FilterString = null;
            }

            ViewModel.FilterStringEnabled = true;
            ViewModel.AvailableFilterLocationsEnabled = true;
            ViewModel.SelectedFilterLocation = ViewModel
                .AvailableFilterLocationsDatasource
                .Single(x => x.EnumMember == Core.Contracts.Ticketlist.FilterLocation.AllContent);
            UpdateFilterBoxNullText();
        }

        private void PrepareSchnellsucheForLabelSelection()
        {
            // When labels are set, the old search text is dropped and the search goes back to
            // ticket subjects only, so the placeholder can name the selected labels.
            if (_currentSelectedLabels != null)
            {
                ViewModel.FilterString = null;
                ViewModel.SelectedFilterLocation = ViewModel
                    .AvailableFilterLocationsDatasource
                    .Single(x => x.EnumMember == Core.Contracts.Ticketlist.FilterLocation.AllTicketSubjects);
            }

            UpdateFilterBoxNullText();
        }

        /// <summary>
        /// Picks the placeholder in order of priority: paperbin, then no labels or an all-content
        /// search, then one label, then several. Example: two labels with location
        /// AllTicketSubjects gives the multi-group text formatted with 2. An empty label list with
        /// any other location matches no branch and leaves the placeholder unchanged.
        /// </summary>
        private void UpdateFilterBoxNullText()
        {
            if (_isPaperbinActive)
            {
                ViewModel.FilterBoxNullText = Resources.TicketlisteFilter_Suchbox_NullText_PapierkorbDurchsuchen;

                return;
            }

            // `SelectedFilterLocation` must not be null here; the view model constructor sets it,
            // and `RestoreFilter` only replaces it with a match.
            if (_currentSelectedLabels == null || ViewModel.SelectedFilterLocation.EnumMember.Equals(Core.Contracts.Ticketlist.FilterLocation.AllContent))
            {
                ViewModel.FilterBoxNullText = Resources.TicketlisteFilter_Suchbox_NullText_AlleLabelsDurchsuchen;

                return;
            }

            if (_currentSelectedLabels.Count == 1)
            {
                // A single default group is shown with its own text rather than its display name.
                if (_currentSelectedLabels[0].Equals(GruppeModel.GetDefaultGruppe()))
                {
                    ViewModel.FilterBoxNullText = Resources.TicketlisteFilter_Suchbox_NullText_OhneGruppeSelektiert;

                    return;
                }

                ViewModel.FilterBoxNullText = string.Format(CultureInfo.CurrentCulture, Resources.TicketlisteFilter_Suchbox_NullText_EineGruppeSelektiert, _currentSelectedLabels[0].DisplayText);
            }
            else if (_currentSelectedLabels.Count > 1)
            {
                ViewModel.FilterBoxNullText = string.Format(CultureInfo.CurrentCulture, Resources.TicketlisteFilter_Suchbox_NullText_MehrereGruppenSelektiert, _currentSelectedLabels.Count);
            }
        }

        internal void HandleTicketListFilterChanged(FilteringContainer.TicketListFilterChangedEventArgs message)
        {
            // Both fields are stored before branching because the Prepare methods and the
            // placeholder logic read them.
            _currentSelectedLabels = message.Gruppen.ToList();
            _currentSelectedFilter = message.Filter;

            // Only an exclusive choice changes the search box: labels without a filter, or a
            // filter without labels. When both or neither are present, the state is stored but the
            // box is left alone.
            if (_currentSelectedFilter == null && _currentSelectedLabels.Any())
            {
                PrepareSchnellsucheForLabelSelection();
            }
            else if (_currentSelectedLabels.IsEmpty() && _currentSelectedFilter != null)
            {
                PrepareSchnellsucheForFilterSelection();
            }
        }

        internal void ClearFilterString()
        {
            // An already-null string returns early so that no needless change message goes out. An
            // empty string is not null, so it is still cleared and published.
            if (ViewModel.FilterString == null)
            {
                return;
            }

            ViewModel.FilterString = null;
            _publisher.Publish(new TicketListFilterStringChangedMessage());
        }

        internal void AcceptFilterString(string filterString)
        {
            ViewModel.FilterString = filterString;
            _publisher.Publish(new TicketListFilterStringChangedMessage());
        }

        internal void AcceptQuickFilterSettings()
        {
            _publisher.Publish(new TicketListQuickFilterChangedMessage());
        }

        internal void AcceptSortingInformations()
        {
            _publisher.Publish(new TicketListSortingInformationsChangedMessage());
        }

        /// <summary>
        /// With null settings the search text becomes null. Every `SingleOrDefault` then compares
        /// against a null value, finds nothing, and the current sort and location selections are
        /// kept; the same happens for an enum value missing from a list.
        /// </summary>
        public void RestoreFilter(TicketListFilterDto settings)
        {
            ViewModel.FilterString = settings?.FilterString;

            if (settings?.ActiveQuickFilters is not null)
            {
                ViewModel.SelectQuickFilters(settings.ActiveQuickFilters);
            }

            var sortingColumn = ViewModel.AvailableSortingColumnsDatasource.SingleOrDefault(x => x.EnumMember == settings?.SortField);

            if (sortingColumn is not null)
            {
                ViewModel.SelectedSortingColumn = sortingColumn;
            }

            var sortingDirection = ViewModel.AvailableSortingDirectionsDatasource.SingleOrDefault(x => x.EnumMember == settings?.SortDirection);

            if (sortingDirection is not null)
            {
                ViewModel.SelectedSortingDirection = sortingDirection;
            }

            var filterLocation = ViewModel.AvailableFilterLocationsDatasource.SingleOrDefault(x => x.EnumMember == settings?.FilterLocation);

            if (filterLocation is not null)
            {
                ViewModel.SelectedFilterLocation = filterLocation;
            }
        }
    }
}
