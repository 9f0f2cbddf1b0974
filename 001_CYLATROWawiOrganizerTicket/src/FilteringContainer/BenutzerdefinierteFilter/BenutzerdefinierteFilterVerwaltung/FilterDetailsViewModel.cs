/*
 * Holds the option sources shown in the filter details view and marks which statuses, priorities
 * and Gruppen are checked for the filter being shown. The option sources are passed in once and
 * never replaced; only the filter held in CurrentDataContext changes what is shown. Setting that
 * filter first clears the checks on all three checkable lists and then checks the entries the
 * filter has selected, so no checks from an earlier filter remain. The change-date, reminder-date,
 * assignee and read-state sources are only exposed, never checked or cleared here.
 */
using System;
using System.Linq;
using DevExpress.Mvvm.Native;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts.TableListView;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung
{
    using AssigneeViewModel = CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels.AssigneeViewModel;

    public class FilterDetailsViewModel : WawiViewModelBase
    {
        private FilterViewModel _currentDataContext;

        internal FilterDetailsViewModel(ITableListViewController<TicketStatusViewModel> availableStatusesListViewController,
            ITableListViewController<TicketPriorityViewModel> availablePrioritiesListViewController,
            ObservableDataSource<CheckableGruppeViewModel> availableGruppenDatasource,
            ObservableDataSource<ChangeDateRangeViewModel> availableChangeDateRangesDatasource,
            ObservableDataSource<ReminderDateRangeViewModel> availableReminderDateRangesDatasource,
            ObservableDataSource<AssigneeViewModel> availableAssigneesDatasource,
            ObservableDataSource<TicketReadViewModel> ticketReadItemsDatasource,
            FilterViewModel currentDataContext)
        {
            AvailableStatusesListViewController = availableStatusesListViewController;
            AvailablePrioritiesListViewController = availablePrioritiesListViewController;
            AvailableGruppenDatasource = availableGruppenDatasource;
            AvailableChangeDateRangesDatasource = availableChangeDateRangesDatasource;
            AvailableReminderDateRangesDatasource = availableReminderDateRangesDatasource;
            AvailableAssigneesDatasource = availableAssigneesDatasource;
            TicketReadItemsDatasource = ticketReadItemsDatasource;
            // Assigned last because its setter clears and sets checks on the status, priority and
            // Gruppen sources, which must already be assigned by then.
            CurrentDataContext = currentDataContext;
        }

        public ITableListViewController<TicketStatusViewModel> AvailableStatusesListViewController { get; }

        public ITableListViewController<TicketPriorityViewModel> AvailablePrioritiesListViewController { get; }

        public ObservableDataSource<CheckableGruppeViewModel> AvailableGruppenDatasource { get; }

        public ObservableDataSource<ChangeDateRangeViewModel> AvailableChangeDateRangesDatasource { get; }

        public ObservableDataSource<ReminderDateRangeViewModel> AvailableReminderDateRangesDatasource { get; }

        public ObservableDataSource<AssigneeViewModel> AvailableAssigneesDatasource { get; }

        public ObservableDataSource<TicketReadViewModel> TicketReadItemsDatasource { get; }

        public FilterViewModel CurrentDataContext
        {
            get => _currentDataContext;
            private set
            {
                // The new filter is stored before the checks are rebuilt, since
                // UpdateCheckedStates reads CurrentDataContext; the reset and update run whether
                // or not SetField reports a change.
                SetField(ref _currentDataContext, value);

                ResetCheckedStates();
                UpdateCheckedStates();
            }
        }

        /// <summary>
        /// Unchecks every entry of the three checkable lists; with a null filter this is the final
        /// state, so nothing stays checked.
        /// </summary>
        private void ResetCheckedStates()
        {
            AvailableStatusesListViewController.DataSource.ForEach(x => x.IsChecked = false);
            AvailablePrioritiesListViewController.DataSource.ForEach(x => x.IsChecked = false);
            AvailableGruppenDatasource.ForEach(x => x.IsChecked = false);
        }

        private void UpdateCheckedStates()
        {
            if (CurrentDataContext is not null)
            {
                // Keys are gathered first, then matched against the options; for example a filter
                // whose statuses have keys 3 and 7 checks exactly those two status entries, and
                // all others stay unchecked from the reset.
                var selectedTicketStatusKeys = CurrentDataContext.SelectedStatuses.Select(x => x.StatusKey).ToList();
                var selectedTicketReadValues = CurrentDataContext.SelectedPriorities.Select(x => x.Priority).ToList();
                var selectedGruppeKeys = CurrentDataContext.SelectedGruppen.Select(x => x.GruppeKey).ToList();

                foreach (var selectedStatus in selectedTicketStatusKeys)
                {
                    // Single needs exactly one option with the key: a selected status that is
                    // missing from the available list, or listed twice, makes it throw
                    // InvalidOperationException and leaves later entries unchecked. The same holds
                    // for priorities and Gruppen below.
                    AvailableStatusesListViewController.DataSource.Single(x => x.StatusKey == selectedStatus).IsChecked = true;
                }

                foreach (var selectedPriority in selectedTicketReadValues)
                {
                    AvailablePrioritiesListViewController.DataSource.Single(x => x.Priority == selectedPriority).IsChecked = true;
                }

                foreach (var selectedGruppeKey in selectedGruppeKeys)
                {
                    AvailableGruppenDatasource.Single(x => x.GruppeKey == selectedGruppeKey).IsChecked = true;
                }
            }
        }
    }
}
