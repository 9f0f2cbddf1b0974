/*
 * Composes the screen from the mailbox list view model and the selected-mailbox edit view model;
 * both are fixed at construction and come from the main controller's two child controllers.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;

using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe;

public sealed class TicketPostfachVerwaltungViewModel : WawiViewModelBase
{
    public TicketPostfachVerwaltungViewModel(
        PostfachListeViewModel postfachListViewModel,
        PostfachEditViewModel postfachEditViewModel)
    {
        PostfachListViewModel = postfachListViewModel;
        PostfachEditViewModel = postfachEditViewModel;
    }

    public PostfachListeViewModel PostfachListViewModel { get; }

    public PostfachEditViewModel PostfachEditViewModel { get; }
}
