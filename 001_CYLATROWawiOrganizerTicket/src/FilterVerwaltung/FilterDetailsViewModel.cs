/*
 * Presents one ticket filter for editing alongside the shared lists of statuses, priorities,
 * labels, date ranges, assignees and read states that the filter can pick from. Assigning the
 * edited filter, which only the constructor does, first clears the check marks on the status,
 * priority and label lists. It then re-marks the entries the filter has already selected, so those
 * lists mirror the filter when the view opens.
 */
using System;
using System.Linq;
using DevExpress.Mvvm.Native;
using JetBrains.Annotations;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.ListView;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;
using CYLATRO.Wawi.Organizer.Ticket.Shared;

namespace CYLATRO.Wawi.Organizer.Ticket.FilterVerwaltung
{
    public class FilterDetailsViewModel : WawiViewModelBase
    {
        /// <summary>
        /// Backing field for CurrentDataContext; it is set only through the private setter, which
        /// also refreshes the check marks.
        /// </summary>
        private FilterViewModel _currentDataContext;

        internal FilterDetailsViewModel(
            [NotNull] IListViewController<TicketStatusViewModel> availableStatusesListViewController,
            [NotNull] IListViewController<TicketPriorityViewModel> availablePrioritiesListViewController,
            [NotNull] ObservableDataSource<HierarchicalLabelViewModel> availableLabelsDatasource,
            [NotNull] ObservableDataSource<ChangeDateRangeViewModel> availableChangeDateRangesDatasource,
            [NotNull] ObservableDataSource<ReminderDateRangeViewModel> availableReminderDateRangesDatasource,
            [NotNull] ObservableDataSource<AssigneeViewModel> availableAssigneesDatasource,
            [NotNull] ObservableDataSource<TicketReadViewModel> ticketReadItemsDatasource,
            [NotNull] FilterViewModel currentDataContext)
        {
            // The lists are stored before the filter is assigned at the end, because assigning it
            // walks these lists to set check marks and would otherwise read null references.
            this.AvailableStatusesListViewController = availableStatusesListViewController;
            this.AvailablePrioritiesListViewController = availablePrioritiesListViewController;
            this.AvailableLabelsDatasource = availableLabelsDatasource;
            this.AvailableChangeDateRangesDatasource = availableChangeDateRangesDatasource;
            this.AvailableReminderDateRangesDatasource = availableReminderDateRangesDatasource;
            this.AvailableAssigneesDatasource = availableAssigneesDatasource;
            this.TicketReadItemsDatasource = ticketReadItemsDatasource;
            this.CurrentDataContext = currentDataContext;
        }

        public IListViewController<TicketStatusViewModel> AvailableStatusesListViewController { get; }

        public IListViewController<TicketPriorityViewModel> AvailablePrioritiesListViewController { get; }

        public ObservableDataSource<HierarchicalLabelViewModel> AvailableLabelsDatasource { get; }

        public ObservableDataSource<ChangeDateRangeViewModel> AvailableChangeDateRangesDatasource { get; }

        public ObservableDataSource<ReminderDateRangeViewModel> AvailableReminderDateRangesDatasource { get; }

        public ObservableDataSource<AssigneeViewModel> AvailableAssigneesDatasource { get; }

        public ObservableDataSource<TicketReadViewModel> TicketReadItemsDatasource { get; }

        public FilterViewModel CurrentDataContext
        {
            get => this._currentDataContext;
            private set
            {
                this.SetField(ref this._currentDataContext, value);
                // Clearing first removes marks left on these shared lists by any earlier filter;
                // without it, entries that this filter does not select would still show as
                // checked.
                this.ResetCheckedStates();
                this.UpdateCheckedStates();
            }
        }

        /// <summary>
        /// Only these three lists carry check marks here; the date range, assignee and read-state
        /// lists are left as they are.
        /// </summary>
        private void ResetCheckedStates()
        {
            this.AvailableStatusesListViewController.DataSource.ForEach(x => { x.IsChecked = false; });
            this.AvailablePrioritiesListViewController.DataSource.ForEach(x => { x.IsChecked = false; });
            this.AvailableLabelsDatasource.ForEach(x => { x.IsChecked = false; });
        }

        private void UpdateCheckedStates()
        {
            // With no filter, every entry stays unchecked after the reset.
            if (this.CurrentDataContext != null)
            {
                // The selected entries are reduced to their keys, so marking matches available
                // entries by key rather than by object identity.
                var checkedStatuses = this.CurrentDataContext.SelectedStatuses.Select(x => x.StatusKey).ToList();
                var checkedPriorities = this.CurrentDataContext.SelectedPriorities.Select(x => x.Priority).ToList();
                var checkedLabels = this.CurrentDataContext.SelectedLabels.Select(x => x.Key).ToList();

                foreach (StatusKey selectedStatus in checkedStatuses)
                {
                    // Single requires each selected key to match exactly one available entry; a
                    // key missing from the list, or present twice, throws
                    // InvalidOperationException. Example: with statuses A, B and C available and
                    // the filter holding A and C, A and C end up checked and B unchecked.
                    this.AvailableStatusesListViewController.DataSource.Single(x => x.StatusKey == selectedStatus)
                        .IsChecked = true;
                }

                foreach (TicketPriority selectedPriority in checkedPriorities)
                {
                    this.AvailablePrioritiesListViewController.DataSource.Single(x => x.Priority == selectedPriority)
                        .IsChecked = true;
                }

                foreach (var selectedLabelKey in checkedLabels)
                {
                    this.AvailableLabelsDatasource.Single(x => x.Key == selectedLabelKey).IsChecked = true;
                }
            }
        }
    }
}
