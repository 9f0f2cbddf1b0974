/*
 * Holds the status list's view model and its add and delete commands so the view can bind to them.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;

using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts;

/// <summary>
/// The controller builds this object and supplies all three parts; none of them can be replaced
/// afterwards.
/// </summary>
public class StatusVerwaltungViewModel(IListViewModel<StatusViewModel> listViewModel, AddStatusCommand addStatusCommand, DeleteStatusCommand deleteStatusCommand) : WawiViewModelBase {
    public IListViewModel<StatusViewModel> ListViewModel { get; } = listViewModel;
    public AddStatusCommand AddStatusCommand { get; } = addStatusCommand;
    public DeleteStatusCommand DeleteStatusCommand { get; } = deleteStatusCommand;
}
