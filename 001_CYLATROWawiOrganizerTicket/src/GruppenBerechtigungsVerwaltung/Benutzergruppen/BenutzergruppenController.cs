/*
 * Lists every user group from GruppenBerechtigungenService in a list view. The data source wraps
 * each Benutzergruppe in a row view model whenever the list loads, and OnInitializeAsync triggers
 * that load. The two internal properties then expose all loaded rows and the selected ones.
 */
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Benutzergruppen;

namespace CYLATRO.Wawi.Organizer.Ticket.GruppenBerechtigungsVerwaltung.Benutzergruppen;

/// <summary>All user groups of the program, from which the group visibility dialog adds.</summary>
public sealed class BenutzergruppenController : WawiContentControllerBase<BenutzergruppenViewModel>
{
    private readonly IListViewController<BenutzergruppeViewModel> _listViewController;

    /// <summary>
    /// The public constructor creates its own service; the internal one takes a given one.
    /// </summary>
    public BenutzergruppenController(IListViewController<BenutzergruppeViewModel> listViewController)
        : this(listViewController, new GruppenBerechtigungenService())
    {
    }

    internal BenutzergruppenController(IListViewController<BenutzergruppeViewModel> listViewController, GruppenBerechtigungenService service)
    {
        _listViewController = listViewController;
        _listViewController.DataSource = new ObservableDataSource<BenutzergruppeViewModel>(() => service.GetBenutzergruppen().Select(b => new BenutzergruppeViewModel(b)));
        ViewModel = new BenutzergruppenViewModel(listViewController.ViewModel);
    }

    /// <summary>
    /// Builds a new list from the data source on each access.
    /// </summary>
    internal IReadOnlyList<BenutzergruppeViewModel> Benutzergruppen => _listViewController.DataSource.ToList();

    internal IReadOnlyList<BenutzergruppeViewModel> SelectedBenutzergruppen => ViewModel.ListViewModel.SelectedItems;

    protected override Task OnInitializeAsync() => _listViewController.RefreshDataAsync();
}
