/*
 * Drives the ticket-list filter panel. It builds the view model with fixed choices for filter
 * location, sort column and sort direction. It reacts to paperbin toggles and to label or
 * saved-filter selection changes by adjusting the quick-search box, and publishes hub messages
 * when the search text, quick filters or sorting change. The fields _currentSelectedLabels,
 * _currentSelectedFilter and _isPaperbinActive keep the last known selection, and
 * UpdateFilterBoxNullText reads all three to choose the search box placeholder. RestoreFilter
 * writes saved settings straight into the view model and publishes nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Easy.MessageHub;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.ViewModels;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.FilterView;

internal sealed class TicketListFilterController : WawiContentControllerBase<TicketListFilterViewModel>
{
    private readonly IMessageHub _publisher;
    /// <summary>
    /// Null until the first HandleTicketListFilterChanged call; UpdateFilterBoxNullText shows the
    /// "all labels" placeholder while it is null.
    /// </summary>
    private List<GruppeModel> _currentSelectedLabels;
    private FilterModel? _currentSelectedFilter;
    /// <summary>
    /// While true, UpdateFilterBoxNullText shows the paperbin placeholder whatever labels or
    /// location are selected.
    /// </summary>
    private bool _isPaperbinActive;

    public TicketListFilterController(IMessageHub publisher)
    {
        _publisher = publisher;

        // Only these three locations exist, and later lookups use Single, so each member picked by
        // the code must occur here exactly once.
        ObservableDataSource<FilterLocationViewModel> locationsDatasource = new(
            new List<FilterLocation> { FilterLocation.Gruppe, FilterLocation.Gruppenbaum, FilterLocation.GruppeMitUnterebenen }
                .Select(x => new FilterLocationViewModel(x))
        );

        ObservableDataSource<TicketListSortingColumnViewModel> sortingColumnViewModels = new(
        [
            new(SortingColumn.Received),
            new(SortingColumn.TicketNr),
            new(SortingColumn.Status)
        ]);

        ObservableDataSource<TicketListSortingDirectionViewModel> sortingDirectionViewModels = new(
        [
            new(SortingDirection.Ascending),
            new(SortingDirection.Descending)
        ]);

        var commands = new TicketListFilterCommands(this);

        // The starting placeholder is the "all labels" text, which fits the Gruppenbaum location
        // the view model selects by default.
        ViewModel = new(locationsDatasource, sortingColumnViewModels, sortingDirectionViewModels, commands)
        {
            FilterBoxNullText = string.Format(CultureInfo.CurrentCulture, Resources.TicketlisteFilter_Suchbox_NullText_AlleLabelsDurchsuchen)
        };
    }

    /// <summary>
    /// Entering the paperbin disables the location choice. Leaving it re-enables the choice and
    /// clears the search text. Neither path publishes a TicketListFilterStringChangedMessage.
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
    /// Runs when a saved filter, not labels, is selected. It clears the search text, enables the
    /// search box and forces the Gruppenbaum location, so the placeholder becomes the "all labels"
    /// text.
    /// </summary>
    private void PrepareSchnellsucheForFilterSelection()
    {
        if (_currentSelectedFilter != null)
        {
            ViewModel.FilterString = null;
        }

        ViewModel.FilterStringEnabled = true;

        ViewModel.AvailableFilterLocationsEnabled = true;
        ViewModel.SelectedFilterLocation =
            ViewModel.AvailableFilterLocationsDatasource.Single(x => x.EnumMember == FilterLocation.Gruppenbaum);

        UpdateFilterBoxNullText();
    }

    /// <summary>
    /// Runs when labels are selected without a saved filter. It clears the search text and switches
    /// to the single-group location, so the placeholder can name the selection.
    /// </summary>
    private void PrepareSchnellsucheForLabelSelection()
    {
        if (_currentSelectedLabels != null)
        {
            ViewModel.FilterString = null;

            ViewModel.SelectedFilterLocation = ViewModel.AvailableFilterLocationsDatasource.Single(x => x.EnumMember == FilterLocation.Gruppe);
        }

        UpdateFilterBoxNullText();
    }

    /// <summary>
    /// Checks run in order: paperbin first, then null labels or the Gruppenbaum location give "all
    /// labels". After that, one label gives the "no group" text if it equals the default group,
    /// otherwise a text with its DisplayText. Two or more labels give a text with the count, e.g.
    /// three labels fill {0} with 3. An empty, non-null list with another location leaves the
    /// placeholder unchanged.
    /// </summary>
    private void UpdateFilterBoxNullText()
    {
        if (_isPaperbinActive)
        {
            ViewModel.FilterBoxNullText = Resources.TicketlisteFilter_Suchbox_NullText_PapierkorbDurchsuchen;
            return;
        }

        if (_currentSelectedLabels == null
            || ViewModel.SelectedFilterLocation.EnumMember.Equals(FilterLocation.Gruppenbaum))
        {
            ViewModel.FilterBoxNullText = Resources.TicketlisteFilter_Suchbox_NullText_AlleLabelsDurchsuchen;
        }
        else if (_currentSelectedLabels.Count == 1)
        {
            if (_currentSelectedLabels[0].Equals(GruppeModel.GetDefaultGruppe()))
            {
                ViewModel.FilterBoxNullText = Resources.TicketlisteFilter_Suchbox_NullText_OhneGruppeSelektiert;
            }
            else
            {
                ViewModel.FilterBoxNullText = string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.TicketlisteFilter_Suchbox_NullText_EineGruppeSelektiert,
                    _currentSelectedLabels[0].DisplayText);
            }
        }
        else if (_currentSelectedLabels.Count > 1)
        {
            ViewModel.FilterBoxNullText = string.Format(
                CultureInfo.CurrentCulture,
                Resources.TicketlisteFilter_Suchbox_NullText_MehrereGruppenSelektiert,
                _currentSelectedLabels.Count);
        }
    }

    /// <summary>
    /// The labels are copied with ToList. If labels and a filter are both present, or both absent,
    /// only the stored state changes and the search box is left alone.
    /// </summary>
    internal void HandleTicketListFilterChanged(TicketListFilterChangedEventArgs message)
    {
        _currentSelectedLabels = message.Gruppen.ToList();
        _currentSelectedFilter = message.Filter;

        if (_currentSelectedFilter == null && _currentSelectedLabels.Any())
        {
            this.PrepareSchnellsucheForLabelSelection();
        }
        else if (_currentSelectedLabels.IsEmpty() && _currentSelectedFilter != null)
        {
            this.PrepareSchnellsucheForFilterSelection();
        }
    }

    /// <summary>
    /// Returns early only on null, so no message is published when there is nothing to clear; an
    /// empty string is still cleared and reported.
    /// </summary>
    internal void ClearFilterString()
    {
        if (ViewModel.FilterString == null)
        {
            return;
        }
        ViewModel.FilterString = null;
        _publisher.Publish(new TicketListFilterStringChangedMessage());
    }

    /// <summary>
    /// Publishes even when the text is unchanged; the message itself carries no text.
    /// </summary>
    internal void AcceptFilterString(string? filterString)
    {
        ViewModel.FilterString = filterString;
        _publisher.Publish(new TicketListFilterStringChangedMessage());
    }

    /// <summary>
    /// Only notifies; the chosen quick filters stay in the view model.
    /// </summary>
    internal void AcceptQuickFilterSettings()
    {
        _publisher.Publish(new TicketListQuickFilterChangedMessage());
    }

    internal void AcceptSortingInformations()
    {
        _publisher.Publish(new TicketListSortingInformationsChangedMessage());
    }

    /// <summary>
    /// Each saved value is applied only when it matches an available choice. A null settings object
    /// clears the search text and leaves sorting, location and quick filters as they were, because
    /// no EnumMember equals null.
    /// </summary>
    public void RestoreFilter(TicketListFilterDto? settings)
    {
        ViewModel.FilterString = settings?.FilterString;
        if (settings?.ActiveQuickFilters != null)
            ViewModel.SelectQuickFilters(settings.ActiveQuickFilters);

        var sortingColumn = ViewModel.AvailableSortingColumnsDatasource.SingleOrDefault(x => x.EnumMember == settings?.SortField);
        if (sortingColumn != null)
            ViewModel.SelectedSortingColumn = sortingColumn;

        var sortingDirection = ViewModel.AvailableSortingDirectionsDatasource.SingleOrDefault(x => x.EnumMember == settings?.SortDirection);
        if (sortingDirection != null)
            ViewModel.SelectedSortingDirection = sortingDirection;

        var selectedFilterLocation =
            ViewModel.AvailableFilterLocationsDatasource.SingleOrDefault(x => x.EnumMember == settings?.FilterLocation);
        if (selectedFilterLocation is not null)
            ViewModel.SelectedFilterLocation = selectedFilterLocation;
    }
}
