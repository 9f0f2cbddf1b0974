/*
 * Edits which user groups may see each ticket group. The visible set of a group is loaded from the
 * service the first time it is needed and cached; Hinzufuegen and Entfernen change the cached set
 * of the selected group and mark that group as changed. An empty set means the group is visible to
 * everyone. The sets are displayed through SichtbarkeitenController as the matching rows of the
 * list of all user groups held by BenutzergruppenController.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Benutzergruppen;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.GruppenBerechtigungsVerwaltung.Benutzergruppen;
using CYLATRO.Wawi.Organizer.Ticket.GruppenBerechtigungsVerwaltung.Sichtbarkeiten;
using CYLATRO.Wawi.UserManagement.Contracts;
using Easy.MessageHub;

namespace CYLATRO.Wawi.Organizer.Ticket.GruppenBerechtigungsVerwaltung;

/// <summary>
/// Which user groups see each ticket group: changes are kept per group while the selection moves and written together
/// on <see cref="Save"/>, which tells the main screen to reload its groups.
/// </summary>
public sealed class GruppenBerechtigungenController : WawiContentControllerBase<GruppenBerechtigungenViewModel>
{
    private readonly SichtbarkeitenController _sichtbarkeitenController;
    private readonly BenutzergruppenController _benutzergruppenController;
    private readonly IUserAccountService _userAccountService;
    private readonly IMessageHub _messageHub;
    private readonly GruppenBerechtigungenService _service;
    private readonly GruppeService _gruppeService;
    /// <summary>
    /// Cache of visible user-group sets per ticket group, filled on first use; the sets are changed
    /// in place.
    /// </summary>
    private readonly Dictionary<LabelKey, ISet<BenutzergruppeKey>> _sichtbarkeiten = new();
    /// <summary>
    /// Groups touched by Hinzufuegen or Entfernen; each of them is also in _sichtbarkeiten, because
    /// Change loads the set before marking the group.
    /// </summary>
    private readonly HashSet<LabelKey> _geaendert = new();

    public GruppenBerechtigungenController(SichtbarkeitenController sichtbarkeitenController, BenutzergruppenController benutzergruppenController,
        IUserAccountService userAccountService, IMessageHub messageHub)
        : this(sichtbarkeitenController, benutzergruppenController, userAccountService, messageHub, new GruppenBerechtigungenService(), new GruppeService())
    {
    }

    internal GruppenBerechtigungenController(SichtbarkeitenController sichtbarkeitenController, BenutzergruppenController benutzergruppenController,
        IUserAccountService userAccountService, IMessageHub messageHub, GruppenBerechtigungenService service, GruppeService gruppeService)
    {
        _sichtbarkeitenController = sichtbarkeitenController;
        _benutzergruppenController = benutzergruppenController;
        _userAccountService = userAccountService;
        _messageHub = messageHub;
        _service = service;
        _gruppeService = gruppeService;
        ViewModel = new GruppenBerechtigungenViewModel(sichtbarkeitenController.ViewModel, benutzergruppenController.ViewModel,
            new DelegateCommand(Hinzufuegen), new DelegateCommand(Entfernen));
        // Each change of the selected ticket group redraws its visibilities.
        ViewModel.SelectedGruppeChanged += (_, _) => ShowSichtbarkeiten();
        AddChildControllers(sichtbarkeitenController, benutzergruppenController);
    }

    protected override async Task OnInitializeAsync()
    {
        // Groups are fetched off the UI thread; the rest resumes on the calling context.
        var gruppen = await Task.Run(() => _gruppeService.GetGruppen(_userAccountService.CurrentUser.BenutzerKey)).ConfigureAwait(true);
        // User groups are loaded before a group is selected, since ShowSichtbarkeiten filters that
        // list.
        await _benutzergruppenController.InitializeAsync().ConfigureAwait(true);
        foreach (var gruppe in gruppen)
        {
            ViewModel.Gruppen.Add(gruppe);
        }

        // With no groups the selection is null, and Hinzufuegen and Entfernen then do nothing.
        ViewModel.SelectedGruppe = ViewModel.Gruppen.FirstOrDefault();
        await base.OnInitializeAsync().ConfigureAwait(true);
    }

    /// <summary>Lets the user groups selected in the list of all user groups see the selected ticket group.</summary>
    internal void Hinzufuegen() => Change(sichtbar => sichtbar.UnionWith(_benutzergruppenController.SelectedBenutzergruppen.Select(b => b.Key)));

    /// <summary>Takes the selected ticket group away from the user groups selected in its list.</summary>
    internal void Entfernen() => Change(sichtbar => sichtbar.ExceptWith(_sichtbarkeitenController.SelectedBenutzergruppen.Select(b => b.Key)));

    /// <summary>Writes the visibilities of every ticket group changed in this dialog and announces the change.</summary>
    internal void Save()
    {
        // Only changed groups are written, each with its full current set, e.g. adding to group X
        // and then removing from Y writes both X and Y; the cache is not cleared afterwards.
        _service.SaveSichtbarkeiten(_geaendert.ToDictionary(gruppe => gruppe, gruppe => _sichtbarkeiten[gruppe]));
        _messageHub.Publish(new Events.GruppensichtbarkeitenVerwaltungGespeichertMessage());
    }

    private void Change(Action<ISet<BenutzergruppeKey>> change)
    {
        var gruppe = ViewModel.SelectedGruppe;
        // With no selected group nothing changes and nothing is marked.
        if (gruppe is null)
        {
            return;
        }

        change(GetSichtbarkeiten(gruppe.GruppeKey));
        // The group is marked even if its set ended up unchanged, e.g. after adding a user group
        // that could already see it.
        _geaendert.Add(gruppe.GruppeKey);
        ShowSichtbarkeiten();
    }

    private ISet<BenutzergruppeKey> GetSichtbarkeiten(LabelKey gruppe)
    {
        if (!_sichtbarkeiten.TryGetValue(gruppe, out var sichtbar))
        {
            // Loaded once per group and kept, so later changes work on the cached set instead of
            // reading the service again.
            sichtbar = _sichtbarkeiten[gruppe] = _service.GetSichtbarkeiten(gruppe);
        }

        return sichtbar;
    }

    private void ShowSichtbarkeiten()
    {
        var gruppe = ViewModel.SelectedGruppe;
        // Without a selected group an empty set is used, which reads as visible to everyone.
        var sichtbar = gruppe is null ? new HashSet<BenutzergruppeKey>() : GetSichtbarkeiten(gruppe.GruppeKey);
        // Only keys found among the loaded user groups are shown: with the set {A, C} and user
        // groups [A, B], the list shows A.
        _sichtbarkeitenController.Show(_benutzergruppenController.Benutzergruppen.Where(b => sichtbar.Contains(b.Key)));
        // An empty set is the visible-to-all case; in the example above the count is 2, so the
        // flag is false.
        ViewModel.IstFuerAlleSichtbar = sichtbar.Count == 0;
    }
}
