/*
 * Exposes the ticket list's action commands, the workflow data source and a few display flags for
 * binding in the action bar. The commands and data source are set once in the constructor; the
 * flags are changed by the controller and raise property change notifications through SetField.
 * Two properties are computed from whether the workflow source has any items, so a handler on the
 * source's change event re-announces them.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListActions.Commands;
using System;
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListActions;

public class TicketListActionsViewModel : WawiViewModelBase
{
    private bool _isPaperbinFilterActive;

    private bool _isSessionLockInfoVisible;

    private string? _sessionLockInfoTooltipText;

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

        // Without this subscription the computed workflow entry properties would never refresh in
        // the view, since no backing field of theirs changes.
        WorkflowsDataSource.DataSourceItemsChanged += OnWorkflowsDatasourceChanged;
    }

    public AddTicketCommand AddTicketCommand { get; }

    public MoveTicketsToPaperbinCommand MoveTicketsToPaperbinCommand { get; }

    public AsyncCommand ForceInputChannelRefreshCommand { get; }

    public ObservableDataSource<WorkflowEventViewModel> WorkflowsDataSource { get; }

    public InvokeWorkflowCommand InvokeWorkflowCommand { get; }

    public MoveTicketsOutOfPaperbinCommand MoveTicketsOutOfPaperbinCommand { get; }

    public DeleteTicketsFromPaperbinCommand DeleteTicketsFromPaperbinCommand { get; }

    /// <summary>
    /// Label of the top-level workflow menu entry: one resource text when at least one workflow
    /// exists, another when the source is empty.
    /// </summary>
    public string InvokeWorkflowsTopLevelEntryGruppe
    {
        get
        {
            if (WorkflowsDataSource.Any())
            {
                return Resources.Ticketliste_Kontextmenue_WorkflowsVorhanden;
            }

            return Resources.Ticketliste_Kontextmenue_KeineWorkflowsVorhanden;
        }
    }

    /// <summary>
    /// Enabled exactly when the source holds at least one workflow, matching the label choice
    /// above.
    /// </summary>
    public bool InvokeWorkflowsTopLevelEntryIsEnabled
    {
        get
        {
            return WorkflowsDataSource.Any();
        }
    }

    public bool IsPaperbinFilterActive
    {
        get => _isPaperbinFilterActive;

        internal set => SetField(ref _isPaperbinFilterActive, value);
    }

    public bool IsSessionLockInfoVisible
    {
        get => _isSessionLockInfoVisible;
        // Unlike the other two flags, this setter is public; the controller sets it from
        // IsCurrentSynchronizingWawi.
        set => SetField(ref _isSessionLockInfoVisible, value);
    }

    public string? SessionLockInfoTooltipText
    {
        get => _sessionLockInfoTooltipText;

        internal set => SetField(ref _sessionLockInfoTooltipText, value);
    }

    /// <summary>
    /// Raises change notifications for both computed properties on every change of the source, so
    /// bound views re-query Any() and update label and enabled state together.
    /// </summary>
    private void OnWorkflowsDatasourceChanged(object? sender, EventArgs e)
    {
        RaisePropertyChanged(nameof(InvokeWorkflowsTopLevelEntryGruppe));
        RaisePropertyChanged(nameof(InvokeWorkflowsTopLevelEntryIsEnabled));
    }
}
