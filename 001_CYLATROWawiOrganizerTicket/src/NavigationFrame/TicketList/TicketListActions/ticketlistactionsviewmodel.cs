/*
 * Holds the commands and bindable state for the ticket list action bar. The commands and the
 * workflow data source are injected and exposed read-only. The paperbin flag and the session lock
 * tooltip are set through internal setters. The workflow menu entry's caption and enabled state
 * are computed from the data source on every read. Stored fields notify through SetField, while
 * the computed properties notify through a data source event.
 */
using System;
using System.Linq;
using CYLATRO.Mvvm.Command;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListActions.Commands;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListActions
{
    /// <summary>
    /// Provides data for <see cref="TicketListActionsView"/>.
    /// </summary>
    public class TicketListActionsViewModel : WawiViewModelBase
    {
        private bool _isPaperbinFilterActive;
        private bool _isSessionLockInfoVisible;
        private string _sessionLockInfoTooltipText;

        public TicketListActionsViewModel(
          ObservableDataSource<WorkflowEventViewModel> workflowsDataSource,
          AsyncCommand forceInputChannelRefreshCommand,
          AddTicketCommand addTicketCommand,
          MoveTicketsToPaperbinCommand moveTicketsToPaperbinCommand,
          InvokeWorkflowCommand invokeWorkflowCommand,
          MoveTicketsOutOfPaperbinCommand moveTicketsOutOfPaperbinCommand,
          DeleteTicketsFromPaperbinCommand deleteTicketsFromPaperbinCommand
        )
        {
            AddTicketCommand = addTicketCommand;
            MoveTicketsToPaperbinCommand = moveTicketsToPaperbinCommand;
            ForceInputChannelRefreshCommand = forceInputChannelRefreshCommand;

            WorkflowsDataSource = workflowsDataSource;
            InvokeWorkflowCommand = invokeWorkflowCommand;

            MoveTicketsOutOfPaperbinCommand = moveTicketsOutOfPaperbinCommand;
            DeleteTicketsFromPaperbinCommand = deleteTicketsFromPaperbinCommand;

            // Without this subscription, bindings would keep showing the workflow entry state from
            // their first read, since the computed properties hold no field of their own.
            WorkflowsDataSource.DataSourceItemsChanged += OnWorkflowsDatasourceChanged;
        }

        /// <summary>
        /// Both computed properties depend only on whether the source has items, so any change
        /// re-announces both.
        /// </summary>
        private void OnWorkflowsDatasourceChanged(object sender, EventArgs e)
        {
            RaisePropertyChanged(nameof(InvokeWorkflowsTopLevelEntryGruppe));
            RaisePropertyChanged(nameof(InvokeWorkflowsTopLevelEntryIsEnabled));
        }

        public AddTicketCommand AddTicketCommand { get; }

        public MoveTicketsToPaperbinCommand MoveTicketsToPaperbinCommand { get; }

        public AsyncCommand ForceInputChannelRefreshCommand { get; }

        public ObservableDataSource<WorkflowEventViewModel> WorkflowsDataSource { get; }

        public InvokeWorkflowCommand InvokeWorkflowCommand { get; }

        public MoveTicketsOutOfPaperbinCommand MoveTicketsOutOfPaperbinCommand { get; }
        public DeleteTicketsFromPaperbinCommand DeleteTicketsFromPaperbinCommand { get; }

        /// <summary>
        /// Chooses between the workflows-present and no-workflows resource texts by checking
        /// whether the source has at least one item.
        /// </summary>
        public string InvokeWorkflowsTopLevelEntryGruppe
        {
            get
            {
                var hasWorkflowsAvailable = WorkflowsDataSource.Any();
                return hasWorkflowsAvailable
                  ? Resources.Ticketliste_Kontextmenue_WorkflowsVorhanden
                  : Resources.Ticketliste_Kontextmenue_KeineWorkflowsVorhanden;
            }
        }

        /// <summary>
        /// Disabled exactly when the caption shows the no-workflows text, since both use the same
        /// Any check.
        /// </summary>
        public bool InvokeWorkflowsTopLevelEntryIsEnabled => WorkflowsDataSource.Any();

        public bool IsPaperbinFilterActive
        {
            get => _isPaperbinFilterActive;
            // The internal setter means only code in this assembly, such as the controller's
            // paperbin handler, can change it. Bindings can only read it.
            internal set => SetField(ref _isPaperbinFilterActive, value);
        }

        public bool IsSessionLockInfoVisible
        {
            get => _isSessionLockInfoVisible;
            // Unlike the other two stored properties, this setter is public, so bindings and other
            // assemblies can write it as well as the controller.
            set => SetField(ref _isSessionLockInfoVisible, value);
        }

        public string SessionLockInfoTooltipText
        {
            get => _sessionLockInfoTooltipText;
            internal set => SetField(ref _sessionLockInfoTooltipText, value);
        }
    }
}
