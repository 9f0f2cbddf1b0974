/*
 * Builds the filter editing screen and keeps the edited filter's selected statuses, priorities and
 * labels in step with the check boxes on the shared lists. SetDatasources stores the lists, and
 * InstantiateViewModel then wraps them with the filter in a details view model and subscribes to
 * each list entry's change notifications. OnClosing removes those subscriptions again. Ticking or
 * unticking an entry adds it to or removes it from the matching selection on the filter, and
 * EnsureValidation reports whether the filter's validator finds no errors.
 */
using System.ComponentModel;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.ListView;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;
using CYLATRO.Wawi.Organizer.Ticket.Shared;

namespace CYLATRO.Wawi.Organizer.Ticket.FilterVerwaltung
{
    public class FilterVerwaltungController : WawiContentControllerBase<FilterVerwaltungViewModel>
    {
        /// <summary>
        /// These fields hold the lists passed to SetDatasources and stay null until that call.
        /// </summary>
        private ObservableDataSource<AssigneeViewModel> _availableAssigneesDatasource;
        private ObservableDataSource<ChangeDateRangeViewModel> _availableChangeDateRangesDatasource;
        private ObservableDataSource<ReminderDateRangeViewModel> _availableReminderDateRangesDatasource;
        private IListViewController<TicketPriorityViewModel> _availablePrioritiesListViewController;
        private IListViewController<TicketStatusViewModel> _availableStatusesListViewController;
        private ObservableDataSource<HierarchicalLabelViewModel> _availableLabelsDatasource;
        private ObservableDataSource<TicketReadViewModel> _ticketReadItemsDatasource;
        /// <summary>
        /// Returns true only when validating the current filter yields an empty error collection;
        /// it needs InstantiateViewModel to have run, since it reads the details view model.
        /// </summary>
        internal bool EnsureValidation()
        {
            return this.ViewModel.FilterToEdit.CurrentDataContext.Validator.ValidateObject(this.ViewModel.FilterToEdit.CurrentDataContext).Errors.IsEmpty();
        }

        internal void InstantiateViewModel(FilterViewModel itemToEdit)
        {
            // SetDatasources must run first; otherwise the details view model receives null lists
            // and its constructor throws while resetting the check marks.
            this.ViewModel = new FilterVerwaltungViewModel
            {
                FilterToEdit = new FilterDetailsViewModel(this._availableStatusesListViewController, this._availablePrioritiesListViewController, this._availableLabelsDatasource,
                    this._availableChangeDateRangesDatasource, this._availableReminderDateRangesDatasource, this._availableAssigneesDatasource,
                    this._ticketReadItemsDatasource, itemToEdit)
            };

            // Handlers are attached only after the details view model has set the initial check
            // marks, so those marks do not add already-selected entries to the filter's lists a
            // second time. Only entries present at this moment get a handler.
            this._availablePrioritiesListViewController.DataSource.ForEach(x =>
            {
                x.PropertyChanged += OnPriorityViewModelPropertyChanged;
            });

            this._availableLabelsDatasource.ForEach(x =>
            {
                x.PropertyChanged += OnLabelViewModelPropertyChanged;
            });

            this._availableStatusesListViewController.DataSource.ForEach(x =>
            {
                x.PropertyChanged += OnStatusViewModelPropertyChanged;
            });
        }

        /// <summary>
        /// Stores the lists as given, without checks; the same instances are later shared with the
        /// details view model and used for subscribing and unsubscribing.
        /// </summary>
        internal void SetDatasources(ObservableDataSource<AssigneeViewModel> availableAssigneesDatasource,
            ObservableDataSource<HierarchicalLabelViewModel> availableLabelsDatasource, ObservableDataSource<ChangeDateRangeViewModel> availableChangeDateRangesDatasource,
            IListViewController<TicketPriorityViewModel> availablePrioritiesListViewController,
            ObservableDataSource<ReminderDateRangeViewModel> availableReminderDateRangesDatasource,
            IListViewController<TicketStatusViewModel> availableStatusesListViewController,
            ObservableDataSource<TicketReadViewModel> ticketReadItemsDatasource)
        {
            this._availableAssigneesDatasource = availableAssigneesDatasource;
            this._availableLabelsDatasource = availableLabelsDatasource;
            this._availableChangeDateRangesDatasource = availableChangeDateRangesDatasource;
            this._availableReminderDateRangesDatasource = availableReminderDateRangesDatasource;
            this._availablePrioritiesListViewController = availablePrioritiesListViewController;
            this._availableStatusesListViewController = availableStatusesListViewController;
            this._ticketReadItemsDatasource = ticketReadItemsDatasource;
        }

        /// <summary>
        /// Reacts only to IsChecked changes from status entries; other properties and other sender
        /// types are ignored. Checking adds the entry object itself to SelectedStatuses, and
        /// unchecking removes it.
        /// </summary>
        private void OnStatusViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(TicketStatusViewModel.IsChecked)))
            {
                if (sender is TicketStatusViewModel senderStatus)
                {
                    if (senderStatus.IsChecked)
                        this.ViewModel.FilterToEdit.CurrentDataContext.SelectedStatuses.Add(senderStatus);
                    else
                        this.ViewModel.FilterToEdit.CurrentDataContext.SelectedStatuses.Remove(senderStatus);
                }
            }
        }

        private void OnLabelViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(HierarchicalLabelViewModel.IsChecked)))
            {
                if (sender is HierarchicalLabelViewModel senderStatus)
                {
                    // IsChecked is converted with Convert.ToBoolean before branching, so any value
                    // that converts to false takes the removal path.
                    if (System.Convert.ToBoolean(senderStatus.IsChecked))
                        this.ViewModel.FilterToEdit.CurrentDataContext.SelectedLabels.Add(senderStatus);
                    else
                        this.ViewModel.FilterToEdit.CurrentDataContext.SelectedLabels.Remove(senderStatus);
                }
            }
        }


        /// <summary>
        /// Mirrors the status handler for priorities: an IsChecked change adds the entry to
        /// SelectedPriorities or removes it from them.
        /// </summary>
        private void OnPriorityViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(TicketPriorityViewModel.IsChecked)))
            {
                if (sender is TicketPriorityViewModel senderPriority)
                {
                    if (senderPriority.IsChecked)
                        this.ViewModel.FilterToEdit.CurrentDataContext.SelectedPriorities.Add(senderPriority);
                    else
                        this.ViewModel.FilterToEdit.CurrentDataContext.SelectedPriorities.Remove(senderPriority);
                }
            }
        }

        /// <summary>
        /// Detaches the same handlers from the same lists so the shared entries stop writing into
        /// this filter once the screen closes; the base closing logic runs afterwards.
        /// </summary>
        protected override void OnClosing()
        {
            this._availablePrioritiesListViewController.DataSource.ForEach(x => { x.PropertyChanged -= OnPriorityViewModelPropertyChanged; });
            this._availableStatusesListViewController.DataSource.ForEach(x => { x.PropertyChanged -= OnStatusViewModelPropertyChanged; });
            this._availableLabelsDatasource.ForEach(x => { x.PropertyChanged -= OnLabelViewModelPropertyChanged; });
            base.OnClosing();
        }
    }
}
