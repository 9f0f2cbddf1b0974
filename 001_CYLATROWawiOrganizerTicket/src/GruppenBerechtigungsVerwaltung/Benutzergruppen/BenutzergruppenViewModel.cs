/*
 * View model that takes a list view model of BenutzergruppeViewModel items from its constructor
 * and exposes it unchanged through a read-only property.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.GruppenBerechtigungsVerwaltung.Benutzergruppen;

public class BenutzergruppenViewModel : WawiViewModelBase
{
    public BenutzergruppenViewModel(IListViewModel<BenutzergruppeViewModel> listViewModel)
    {
        ListViewModel = listViewModel;
    }

    /// <summary>
    /// Assigned only in the constructor, so it never changes afterwards.
    /// </summary>
    public IListViewModel<BenutzergruppeViewModel> ListViewModel { get; }
}
