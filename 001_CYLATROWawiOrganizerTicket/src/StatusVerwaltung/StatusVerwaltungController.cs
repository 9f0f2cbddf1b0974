/*
 * Manages the editable status list behind the status dialog. One StatusListAggregate is created
 * per controller and shared by every row: rows wrap aggregates taken from it, and the add, delete,
 * rename, validate and save steps all go through it. The list view pulls rows through GetStatuses,
 * and initialization triggers the first load. The add and delete commands call back into this
 * controller. The dialog's save command calls PersistChanges, and EnsureValidation checks the row
 * names.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;

using Easy.MessageHub;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.ListView.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Contracts.Domain;
using Core.Domain.Status;
using Core.Domain.Ticket;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

public class StatusVerwaltungController : WawiContentControllerBase<StatusVerwaltungViewModel> {
    private readonly IMessageHub                    _messageBus;
    private readonly IListViewController<StatusViewModel> _listViewController;
    private readonly IMessageWindowService          _messageDialogService;
    private readonly StatusListAggregate            _statusListAggregate;
    private readonly TicketService                  _ticketService;

    public StatusVerwaltungController(IMessageHub messageBus, IListViewController<StatusViewModel> listViewController, IMessageWindowService messageDialogService, TicketService ticketService) {
        _messageBus = messageBus;
        _listViewController = listViewController;
        _messageDialogService = messageDialogService;
        _ticketService = ticketService;
        _statusListAggregate = new StatusListAggregate();

        // The data source calls GetStatuses on every refresh instead of taking a fixed list.
        listViewController.DataSource = new ObservableDataSource<StatusViewModel>(GetStatuses);
        // Editing is gated per row, not per column; the cell value plays no part in the decision.
        listViewController.AllowEditingCellWhen = AllowEditingCellWhen;
        ViewModel = new StatusVerwaltungViewModel(listViewController.ViewModel, new AddStatusCommand(this), new DeleteStatusCommand(this));
    }

    private bool AllowEditingCellWhen(object rowObject, string rowValue) {
        return rowObject is StatusViewModel viewModel && viewModel.GetAggregate().CanRename();
    }

    private IEnumerable<StatusViewModel> GetStatuses() {
        // The shared aggregate is initialized before each read, so every refresh rebuilds the view
        // models from its freshly initialized state.
        _statusListAggregate.Initialize();
        return _statusListAggregate.GetStatuses().Select(x => new StatusViewModel(x));
    }

    protected override async Task OnInitializeAsync() {
        // Rows must be loaded before base initialization runs; capturing the context keeps the
        // continuations on the UI thread.
        await _listViewController.DataSource!.RefreshDataAsync().ConfigureAwait(true);

        await base.OnInitializeAsync().ConfigureAwait(true);
    }

    internal void PersistChanges() {
        // The whole aggregate is saved in one call, which covers additions, renames and deletions
        // together. The message is published only after that call returns.
        StatusService.Save(_statusListAggregate);
        _messageBus.Publish(new StatusVerwaltungSavedMessage());
    }

    internal void AddStatus() {
        // The aggregate is created inside the shared list first, so the new row edits the same
        // object that is later saved.
        IStatusAggregate aggregate = _statusListAggregate.CreateNew();
        _listViewController.Add(new StatusViewModel(aggregate));
    }

    internal void DeleteStatuses(List<StatusViewModel> itemsToDelete) {
        // Deletion is all or nothing. If any selected status still has relations found through the
        // ticket service, a warning is shown and no row is removed.
        if (_statusListAggregate.HasExistingRelations(itemsToDelete.Select(x => x.GetAggregate()).ToList(), _ticketService)){
            _messageDialogService.ShowMessage(Resources.StatusVerwaltung_StatusLoeschen_Warnung_Text, Resources.StatusVerwaltung_StatusLoeschen_Warnung_Titel, MessageBoxButton.Ok, MessageBoxIcon.Warning);
            return;
        }

        // Rows leave the view and the aggregate in the same call, which keeps the two in step.
        _listViewController.RemoveRange(itemsToDelete);
        _statusListAggregate.Delete(itemsToDelete.Select(x => x.GetAggregate()).ToList());
    }

    internal bool EnsureValidation() {
        bool hasValidationError = false;

        // Every row is checked and none is skipped, so each one gets its own flag and error
        // message. For example, with three rows where only the second fails, the second is marked
        // invalid, the other two are cleared, and the method returns false.
        foreach (StatusViewModel statusViewModel in _listViewController.DataSource!){
            string                  name      = statusViewModel.Name;
            IStatusAggregate        aggregate = statusViewModel.GetAggregate();
            var validationResult      = _statusListAggregate.IsNameAllowed(aggregate, name);

            statusViewModel.IsValid = validationResult.Success;

            if(statusViewModel.IsValid){
                statusViewModel.ClearError();
                continue;
            }

            // Every failed name check shows this same message, whatever the aggregate's reason for
            // refusing.
            statusViewModel.SetError([Resources.StatusVerwaltung_ValidationsFehler_MehrereStatusMitSelbemNamen]);
            hasValidationError = true;
        }

        return !hasValidationError;
    }
}
