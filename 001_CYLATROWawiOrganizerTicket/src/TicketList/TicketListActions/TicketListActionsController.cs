/*
 * Drives the ticket list's action bar: the constructor creates an AddTicketCommand pointing back
 * at this controller and assembles the TicketListActionsViewModel from it and the injected
 * commands and workflow source. State arrives through SetSessionLockInfo,
 * HandlePaperbinSelectionChanged and HandleSelectedGruppenChanged, which update the view model or
 * the remembered group selection. When the add command runs, OpenCreateTicketDialog turns that
 * selection into preset data for the dialog service.
 */
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.MultiWawiSynchronization;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListActions.Commands;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using static CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe.GruppeModel;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListActions;

internal sealed class TicketListActionsController : WawiContentControllerBase<TicketListActionsViewModel>
{
    private readonly CreateOrEditTicketDialogService _createOrEditTicketDialogService;

    /// <summary>
    /// Most recent group selection, replaced wholesale on each change and read only when the create
    /// dialog opens; empty until the first HandleSelectedGruppenChanged call.
    /// </summary>
    private readonly List<GruppeModel> _currentlySelectedGruppen = new List<GruppeModel>();

    public TicketListActionsController(
        MoveTicketsToPaperbinCommand moveTicketsToPaperbinCommand,
        CYLATRO.Mvvm.DataSource.ObservableDataSource<WorkflowEventViewModel> workflowsDataSource,
        InvokeWorkflowCommand invokeWorkflowCommand,
        CYLATRO.Mvvm.Command.AsyncCommand forceInputChannelRefreshCommand,
        MoveTicketsOutOfPaperbinCommand moveTicketsOutOfPaperbinCommand,
        DeleteTicketsFromPaperbinCommand deleteTicketsFromPaperbinCommand,
        CreateOrEditTicketDialogService createOrEditTicketDialogService
        )
    {
        _createOrEditTicketDialogService = createOrEditTicketDialogService;
        AddTicketCommand addTicketCommand = new AddTicketCommand(this);

        ViewModel = new TicketListActionsViewModel(
            workflowsDataSource,
            forceInputChannelRefreshCommand,
            addTicketCommand,
            moveTicketsToPaperbinCommand,
            invokeWorkflowCommand,
            moveTicketsOutOfPaperbinCommand,
            deleteTicketsFromPaperbinCommand
        );
    }

    public void SetSessionLockInfo(IActiveSessionLock activeSessionLock)
    {
        // The PID is appended only for a lock held on the same host by another process, where the
        // hostname alone cannot single it out; e.g. PID 4711 adds " PID: 4711" after the hostname
        // text.
        ViewModel.SessionLockInfoTooltipText = activeSessionLock.IsSameHostName && !activeSessionLock.IsSameProcess
            ? $"{string.Format(CultureInfo.CurrentCulture, Resources.SessionLockInfo_AktuellAbgleichenderRechner, activeSessionLock.Hostname)} PID: {activeSessionLock.ProcessId.ToString(CultureInfo.InvariantCulture)}"
            : string.Format(CultureInfo.CurrentCulture, Resources.SessionLockInfo_AktuellAbgleichenderRechner, activeSessionLock.Hostname);

        // The lock hint is hidden when this instance is itself the synchronizing one.
        ViewModel.IsSessionLockInfoVisible = !activeSessionLock.IsCurrentSynchronizingWawi;
    }

    internal void HandlePaperbinSelectionChanged(bool selectedPaperbinState)
    {
        ViewModel.IsPaperbinFilterActive = selectedPaperbinState;
    }

    internal void HandleSelectedGruppenChanged(IReadOnlyCollection<GruppeModel> selectedGruppen)
    {
        // Clearing and refilling copies the items, so later changes to the caller's collection do
        // not reach this list.
        _currentlySelectedGruppen.Clear();
        _currentlySelectedGruppen.AddRange(selectedGruppen);
    }

    internal void OpenCreateTicketDialog()
    {
        // Except drops the default group and also removes duplicates by GruppeModel's equality;
        // e.g. selection [A, default, A] yields only A's key, and an empty or default-only
        // selection yields an empty list.
        var nonDefaultGruppen =
            _currentlySelectedGruppen
                .Except(EnumerableExtensions.Yield(GetDefaultGruppe()))
                .Select(x => x.GruppeKey)
                .ToList();
        TicketPresetData presetData = new TicketPresetData(nonDefaultGruppen);
        _createOrEditTicketDialogService.OpenCreateTicketDialogFromServicedesk(presetData);
    }
}
