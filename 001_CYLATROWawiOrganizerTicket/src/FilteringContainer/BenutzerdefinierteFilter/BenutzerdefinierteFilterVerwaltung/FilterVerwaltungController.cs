/*
 * Hosts the editing of one custom filter and keeps the filter's selected status, priority and
 * group collections in step with the check boxes of shared lists. SetDatasources must be called
 * first, because InstantiateViewModel passes the stored sources to FilterDetailsViewModel and
 * subscribes to PropertyChanged on every item already in them; without the sources both steps
 * would hit null. After that, the three handlers add or remove the toggled item on each IsChecked
 * change. EnsureValidation gates saving, and OnClosing detaches the same handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Shared.Extensions;
using CYLATRO.Shared.Patterns.Observable;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.ListView.Contracts.TableListView;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung
{
    using AssigneeViewModel = CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels.AssigneeViewModel;

    public class FilterVerwaltungController : WawiContentControllerBase<FilterVerwaltungViewModel>
    {
        /// <summary>
        /// These sources and list controllers are handed in from outside and only stored here. They
        /// are read when the view model is built and again when the handlers are detached.
        /// </summary>
        private ObservableDataSource<AssigneeViewModel> _availableAssigneesDatasource;
        private ObservableDataSource<ChangeDateRangeViewModel> _availableChangeDateRangesDatasource;
        private ObservableDataSource<ReminderDateRangeViewModel> _availableReminderDateRangesDatasource;
        private ITableListViewController<TicketPriorityViewModel> _availablePrioritiesListViewController;
        private ITableListViewController<TicketStatusViewModel> _availableStatusesListViewController;
        private ObservableDataSource<CheckableGruppeViewModel> _availableGruppenDatasource;
        private ObservableDataSource<TicketReadViewModel> _ticketReadItemsDatasource;

        /// <summary>
        /// Runs a complete validation of the current filter data context and returns true only when
        /// the resulting error list is empty.
        /// </summary>
        internal bool EnsureValidation()
        {
            return ViewModel.FilterToEdit.CurrentDataContext.Validator.ValidateObject(ViewModel.FilterToEdit.CurrentDataContext, ValidationCompleteness.Complete)
                .Errors.IsEmpty();
        }

        /// <summary>
        /// Assigns a new view model each time it is called. Handlers are attached only to items
        /// present in the sources at this moment, so items added later do not update the
        /// selections.
        /// </summary>
        internal void InstantiateViewModel(FilterViewModel itemToEdit)
        {
            ViewModel = new FilterVerwaltungViewModel
            {
                FilterToEdit = new FilterDetailsViewModel
                (
                    _availableStatusesListViewController,
                    _availablePrioritiesListViewController,
                    _availableGruppenDatasource,
                    _availableChangeDateRangesDatasource,
                    _availableReminderDateRangesDatasource,
                    _availableAssigneesDatasource,
                    _ticketReadItemsDatasource,
                    itemToEdit
                )
            };

            // Subscriptions are made per item, so each toggle in the lists reaches the handlers
            // below; OnClosing removes them again from the same sources.
            _availablePrioritiesListViewController.DataSource
                .ForEach(x => x.PropertyChanged += OnPriorityViewModelPropertyChanged);
            _availableGruppenDatasource
                .ForEach(x => x.PropertyChanged += OnGruppeViewModelPropertyChanged);
            _availableStatusesListViewController.DataSource
                .ForEach(x => x.PropertyChanged += OnStatusViewModelPropertyChanged);
        }

        /// <summary>
        /// Only stores references; nothing is subscribed or built until InstantiateViewModel runs.
        /// </summary>
        internal void SetDatasources(
            ObservableDataSource<AssigneeViewModel> availableAssigneesDatasource, 
            ObservableDataSource<CheckableGruppeViewModel> availableGruppenDatasource, 
            ObservableDataSource<ChangeDateRangeViewModel> availableChangeDateRangesDatasource,
            ITableListViewController<TicketPriorityViewModel> availablePrioritiesListViewController, 
            ObservableDataSource<ReminderDateRangeViewModel> availableReminderDateRangesDatasource, 
            ITableListViewController<TicketStatusViewModel> availableStatusesListViewController, 
            ObservableDataSource<TicketReadViewModel> ticketReadItemsDatasource)
        {
            _availableAssigneesDatasource = availableAssigneesDatasource;
            _availableGruppenDatasource = availableGruppenDatasource;
            _availableChangeDateRangesDatasource = availableChangeDateRangesDatasource;
            _availableReminderDateRangesDatasource = availableReminderDateRangesDatasource;
            _availablePrioritiesListViewController = availablePrioritiesListViewController;
            _availableStatusesListViewController = availableStatusesListViewController;
            _ticketReadItemsDatasource = ticketReadItemsDatasource;
        }

        private void OnStatusViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property changes on a status item other than IsChecked are ignored and leave the
            // selection unchanged.
            if (e.PropertyName.Equals(nameof(TicketStatusViewModel.IsChecked)))
            {
                if (sender is TicketStatusViewModel statusViewModel)
                {
                    // Checking adds the status item instance itself, not its key, to
                    // SelectedStatuses, and unchecking removes that same instance. The selection
                    // therefore depends on the sources holding the same objects.
                    if (statusViewModel.IsChecked)
                    {
                        ViewModel.FilterToEdit.CurrentDataContext.SelectedStatuses.Add(statusViewModel);
                    }
                    else
                    {
                        ViewModel.FilterToEdit.CurrentDataContext.SelectedStatuses.Remove(statusViewModel);
                    }
                }
            }
        }

        private void OnGruppeViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(CheckableGruppeViewModel.IsChecked)))
            {
                if (sender is CheckableGruppeViewModel gruppeViewModel)
                {
                    // IsChecked is passed through Convert.ToBoolean; if it is null it converts to
                    // false, and the group is removed rather than added.
                    if (Convert.ToBoolean(gruppeViewModel.IsChecked))
                    {
                        ViewModel.FilterToEdit.CurrentDataContext.SelectedGruppen.Add(gruppeViewModel);
                    }
                    else
                    {
                        ViewModel.FilterToEdit.CurrentDataContext.SelectedGruppen.Remove(gruppeViewModel);
                    }
                }
            }
        }

        private void OnPriorityViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(TicketPriorityViewModel.IsChecked)))
            {
                if (sender is TicketPriorityViewModel priorityViewModel)
                {
                    // Follows the same pattern as statuses: the priority item instance is added on
                    // check and removed on uncheck.
                    if (priorityViewModel.IsChecked)
                    {
                        ViewModel.FilterToEdit.CurrentDataContext.SelectedPriorities.Add(priorityViewModel);
                    }
                    else
                    {
                        ViewModel.FilterToEdit.CurrentDataContext.SelectedPriorities.Remove(priorityViewModel);
                    }
                }
            }
        }

        /// <summary>
        /// The handlers are detached because the item view models are supplied from outside and can
        /// outlive this dialog. If left attached, they would keep this controller reachable and
        /// keep editing a filter that is no longer shown.
        /// </summary>
        protected override void OnClosing()
        {
            _availablePrioritiesListViewController.DataSource
                .ForEach(x => x.PropertyChanged -= OnPriorityViewModelPropertyChanged);
            _availableStatusesListViewController.DataSource
                .ForEach(x => x.PropertyChanged -= OnStatusViewModelPropertyChanged);
            _availableGruppenDatasource
                .ForEach(x => x.PropertyChanged -= OnGruppeViewModelPropertyChanged);
            // The base closing logic runs only after all three handler sets are gone.
            base.OnClosing();
        }
    }
}
