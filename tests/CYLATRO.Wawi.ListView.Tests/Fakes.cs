/*
 * In-memory doubles for the list view tests. FakeLayoutGateway answers layout reads from
 * dictionaries that Store and SaveLayout fill, and it records writes and cache invalidation
 * instead of persisting anything. FakeBenutzerGateway returns a fixed user list.
 * FakeUserAccountService is both the account service and its own current user. Layouts builds grid
 * layouts with one column per given name. Tests fill the gateway before they build a model, then
 * inspect Written, Named and CacheInvalidated.
 */
using System.ComponentModel;
using CYLATRO.Data.Contracts.Gateways.Benutzer;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Identity.Abstractions;
using CYLATRO.Keys;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.UserManagement.Contracts.Repository;

namespace CYLATRO.Wawi.ListView.Tests;

/// <summary>
/// Test helper: the layouts of dbo.tUserLayout kept in memory, recording what is written.
/// </summary>
internal sealed class FakeLayoutGateway : ILayoutDataGateway
{
    /// <summary>
    /// Keyed by owner and only the layout key's Name, so any other part of a ListViewLayoutKey
    /// plays no role in lookups.
    /// </summary>
    public Dictionary<(BenutzerKey, string), ListViewLayoutDto> Stored { get; } = new();
    public List<(BenutzerKey Owner, ListViewLayoutDto Layout)> Written { get; } = new();
    public bool CacheInvalidated { get; private set; }

    /// <summary>
    /// Returns null when nothing is stored for this owner and name, which is how a missing layout
    /// reaches the code under test.
    /// </summary>
    public ListViewLayoutDto GetBenutzerListViewLayout(BenutzerKey benutzerKey, ListViewLayoutKey layoutKey) =>
        Stored.TryGetValue((benutzerKey, layoutKey.Name), out var dto) ? dto : null;

    /// <summary>
    /// The global layout is simply the entry stored under the global user's key, so tests set it up
    /// with Store(BenutzerKey.GlobalUserBenutzerKey, …).
    /// </summary>
    public ListViewLayoutDto GetGlobalListViewLayout(ListViewLayoutKey layoutKey) =>
        GetBenutzerListViewLayout(BenutzerKey.GlobalUserBenutzerKey, layoutKey);

    public List<UserLayoutDto> Named { get; } = new();

    /// <summary>
    /// Matches the key and either of the two users; results come in insertion order, with no
    /// preference for the user over the fallback.
    /// </summary>
    public IList<UserLayoutDto> GetNamedBenutzerLayoutAndFallback(BenutzerKey benutzerKey, BenutzerKey fallbackBenutzerKey, NamedLayoutKey layoutKey) =>
        Named.Where(l => l.NamedLayoutKey == layoutKey && (l.BenutzerKey == benutzerKey || l.BenutzerKey == fallbackBenutzerKey)).ToList();

    public bool InsertOrUpdateLayoutData(BenutzerKey benutzerKey, IList<ListViewLayoutDto> layouts)
    {
        // Each layout is recorded with the owner argument, not the BenutzerKey inside the DTO, so
        // tests can check whom the caller saved for; it always reports success.
        Written.AddRange(layouts.Select(layout => (benutzerKey, layout)));
        return true;
    }

    public void SaveLayout(string layoutValue, NamedLayoutKey layoutKey, BenutzerKey benutzerKey) =>
        Named.Add(new UserLayoutDto { BenutzerKey = benutzerKey, NamedLayoutKey = layoutKey, LayoutValue = layoutValue });

    public void InvalidateCache() => CacheInvalidated = true;

    /// <summary>
    /// LayoutSettingKey is the entry count before insertion plus one: the first Store gives 1 and
    /// the second gives 2. Replacing an existing entry also takes count plus one.
    /// </summary>
    public void Store(BenutzerKey owner, ListViewLayoutKey key, GridLayout layout) =>
        Stored[(owner, key.Name)] = new ListViewLayoutDto { BenutzerKey = owner, ListViewLayoutKey = key, LayoutValue = layout, LayoutSettingKey = new LayoutSettingKey(Stored.Count + 1) };
}

/// <summary>
/// Returns the same array for every client key; GetBenutzerByKey throws, so tests must not reach
/// it.
/// </summary>
internal sealed class FakeBenutzerGateway(params BenutzerSelectionDto[] benutzer) : IBenutzerDataGateway
{
    public IEnumerable<BenutzerSelectionDto> GetAvailableBenutzer(MandantKey mandantKey) => benutzer;

    public BenutzerDto GetBenutzerByKey(BenutzerKey benutzerKey) => throw new NotSupportedException();
}

/// <summary>
/// CurrentUser returns this instance, and AuthorizeCurrentUser answers every right with the isAdmin
/// flag; client and company keys are fixed at 1.
/// </summary>
internal sealed class FakeUserAccountService(BenutzerKey benutzerKey, bool isAdmin) : IUserAccountService, IUserAccount
{
    public IUserAccount CurrentUser => this;
    public MandantKey ConnectedMandantKey { get; } = new(1);
    public bool AuthorizeCurrentUser(BenutzerRecht benutzerRecht) => isAdmin;
    public BenutzerKey BenutzerKey { get; } = benutzerKey;
    public string UserDisplayName => "Test";
    public bool UserIsAdmin => isAdmin;
    public FirmaKey PrimaryBenutzerFirmaKey { get; } = new(1);
}

/// <summary>
/// Minimal row type for the selection tests; PropertyChanged is never raised.
/// </summary>
internal sealed class Row : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;
    public string Name { get; set; }
}

internal static class Layouts
{
    /// <summary>
    /// The header and position come from the arguments, and the remaining constructor arguments are
    /// fixed; originalHeader falls back to the header.
    /// </summary>
    public static GridLayoutColumn Column(string header, string originalHeader = null, string displayFormat = null, int visibleIndex = 0) =>
        new(header, true, visibleIndex, true, 0, null, double.NaN, -1, 0, originalHeader ?? header, displayFormat, null);

    /// <summary>
    /// Each name becomes both the dictionary key and the header, with its index as visible index:
    /// With("Name", "Preis") puts Name at 0 and Preis at 1. With() gives a layout with no columns;
    /// Formats is always empty.
    /// </summary>
    public static GridLayout With(params string[] fieldNames) =>
        new(fieldNames.Select((name, i) => (name, i)).ToDictionary(x => x.name, x => Column(x.name, visibleIndex: x.i)), string.Empty);
}
