/*
 * Feeds a list view with the user groups that can see one ticket group. At construction the list
 * view gets a data source this controller owns. Show replaces the entire contents, so callers
 * always pass the full set and never just the changes.
 */
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.GruppenBerechtigungsVerwaltung.Benutzergruppen;

namespace CYLATRO.Wawi.Organizer.Ticket.GruppenBerechtigungsVerwaltung.Sichtbarkeiten;

/// <summary>The user groups that see the ticket group chosen in the group visibility dialog.</summary>
public sealed class SichtbarkeitenController : WawiContentControllerBase<BenutzergruppenViewModel>
{
    private readonly ObservableDataSource<BenutzergruppeViewModel> _rows = new();

    public SichtbarkeitenController(IListViewController<BenutzergruppeViewModel> listViewController)
    {
        listViewController.DataSource = _rows;
        ViewModel = new BenutzergruppenViewModel(listViewController.ViewModel);
    }

    internal IReadOnlyList<BenutzergruppeViewModel> SelectedBenutzergruppen => ViewModel.ListViewModel.SelectedItems;

    internal void Show(IEnumerable<BenutzergruppeViewModel> benutzergruppen)
    {
        // Clearing first means that calling Show twice with the same groups still leaves one row
        // per group, not two.
        _rows.Clear();
        _rows.AddRange(benutzergruppen);
    }
}
