/*
 * Builds the view model for the ticket list action bar and handles the parts that need controller
 * state. Most commands arrive ready-made through the constructor. Only the add-ticket command is
 * created here, bound back to this controller. Other code feeds in group selection, paperbin state
 * and session lock info. When the create dialog opens, the last group selection received presets
 * the new ticket's groups.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.Command;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.MultiWawiSynchronization;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListActions.Commands;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListActions
{
    /// <summary>
    /// Provides commands for <see cref="TicketListActionsView"/>.
    /// </summary>
    internal sealed class TicketListActionsController : WawiContentControllerBase<TicketListActionsViewModel>
    {
        private readonly CreateOrEditTicketDialogService _createOrEditTicketDialogService;
        /// <summary>
        /// Holds a copy of the latest group selection, replaced on each change notification. It
        /// stays empty until the first notification arrives, so a dialog opened before then gets no
        /// preset groups.
        /// </summary>
        private readonly List<GruppeModel> _currentlySelectedGruppen = new List<GruppeModel>();

        public TicketListActionsController(
          MoveTicketsToPaperbinCommand moveTicketsToPaperbinCommand,
          ObservableDataSource<WorkflowEventViewModel> workflowsDataSource,
          InvokeWorkflowCommand invokeWorkflowCommand,
          AsyncCommand forceInputChannelRefreshCommand,
          MoveTicketsOutOfPaperbinCommand moveTicketsOutOfPaperbinCommand,
          DeleteTicketsFromPaperbinCommand deleteTicketsFromPaperbinCommand,
          CreateOrEditTicketDialogService createOrEditTicketDialogService
        )
        {
            _createOrEditTicketDialogService = createOrEditTicketDialogService;
            var addTicketCommand = new AddTicketCommand(this);
            ViewModel = new TicketListActionsViewModel(
              workflowsDataSource,
              forceInputChannelRefreshCommand,
              addTicketCommand,
              moveTicketsToPaperbinCommand,
              invokeWorkflowCommand,
              moveTicketsOutOfPaperbinCommand,
              deleteTicketsFromPaperbinCommand);
        }

        public void SetSessionLockInfo(IActiveSessionLock activeSessionLock)
        {
            // The process id is appended only when the lock holder is on this host but in another
            // process, because the host name alone could not tell the two apart. For example, the
            // same host with another process 4711 gives the formatted host text plus " PID: 4711",
            // written without culture-specific digit grouping.
            ViewModel.SessionLockInfoTooltipText =
              activeSessionLock.IsSameHostName && activeSessionLock.IsSameProcess == false
                ? string.Format(CultureInfo.CurrentCulture, Resources.SessionLockInfo_AktuellAbgleichenderRechner, activeSessionLock.Hostname) + " PID: " + activeSessionLock.ProcessId.ToString(CultureInfo.InvariantCulture)
                : string.Format(CultureInfo.CurrentCulture, Resources.SessionLockInfo_AktuellAbgleichenderRechner, activeSessionLock.Hostname);
            // The lock info is shown only when the lock holder is not the current synchronizing
            // Wawi.
            ViewModel.IsSessionLockInfoVisible = activeSessionLock.IsCurrentSynchronizingWawi == false;
        }

        internal void HandlePaperbinSelectionChanged(bool selectedPaperbinState)
        {
            ViewModel.IsPaperbinFilterActive = selectedPaperbinState;
        }

        internal void HandleSelectedGruppenChanged(IReadOnlyCollection<GruppeModel> selectedGruppen)
        {
            _currentlySelectedGruppen.Clear();
            // The list is cleared and refilled rather than replaced, so the readonly field keeps
            // its single instance. A null argument makes AddRange throw after the clear, which
            // leaves the list empty.
            _currentlySelectedGruppen.AddRange(selectedGruppen);
        }

        internal void OpenCreateTicketDialog()
        {
            // The default group is removed before the keys are taken, so a selection of only the
            // default group gives an empty preset. Except also drops duplicates and uses
            // GruppeModel equality to recognise the default instance.
            TicketPresetData presetData = new TicketPresetData(
              _currentlySelectedGruppen.Except(GruppeModel.GetDefaultGruppe().Yield()).Select(x => x.GruppeKey).ToList());

            _createOrEditTicketDialogService.OpenCreateTicketDialogFromServicedesk(presetData);
        }
    }
}
