/*
 * Stores list layouts per user and name in dbo.tUserLayout and keeps each row read, misses
 * included, in an in-memory cache keyed by user and name. Reads pass through Read, which checks
 * the cache before querying. Writes pass through Write, which upserts the row and drops that one
 * cache entry so the next read fetches it again. ListViewLayoutDto values are turned to and from
 * the cWert text by ListViewLayoutSerializer, while the named-layout methods pass the stored
 * string through unchanged. A change made by another gateway instance or process stays unseen
 * until InvalidateCache empties the cache.
 */
using System.Collections.Concurrent;
using System.Data;
using CYLATRO.Data.Contracts.Gateways.Benutzer;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Database;
using CYLATRO.Keys;
using CYLATRO.Wawi.ListView.ApplicationServices;

namespace CYLATRO.Wawi.ListView.Repository;

/// <summary>
/// The list layouts of dbo.tUserLayout (Sql/tUserLayout.sql), one row per user and layout name,
/// the layout stored as JSON. Rows read are cached until they are written or the cache is dropped.
/// </summary>
internal sealed class LayoutDataGateway : ILayoutDataGateway
{
    private const string SelectLayout = """
        SELECT tUserLayout.kUserLayout, tUserLayout.kBenutzer, tUserLayout.cName, tUserLayout.cWert
        FROM dbo.tUserLayout
        WHERE tUserLayout.kBenutzer = @kBenutzer AND tUserLayout.cName = @cName
        """;

    /// <summary>
    /// If the UPDATE touched no row for the user and name, the row is inserted. The closing SELECT
    /// then returns kUserLayout on both paths, so the caller gets the key of the new row or the
    /// updated one.
    /// </summary>
    private const string UpsertLayout = """
        UPDATE dbo.tUserLayout SET cWert = @cWert WHERE kBenutzer = @kBenutzer AND cName = @cName;
        IF @@ROWCOUNT = 0
            INSERT INTO dbo.tUserLayout (kBenutzer, cName, cWert) VALUES (@kBenutzer, @cName, @cWert);
        SELECT kUserLayout FROM dbo.tUserLayout WHERE kBenutzer = @kBenutzer AND cName = @cName;
        """;

    private readonly Func<IDbConnection> _connectionFactory;
    private readonly ConcurrentDictionary<(int KBenutzer, string CName), UserLayoutEntity> _cache = new();

    public LayoutDataGateway()
        : this(() => DbConnectionManager.Current.GetDatabaseConnection())
    {
    }

    internal LayoutDataGateway(Func<IDbConnection> connectionFactory)
    {
        _connectionFactory = connectionFactory;
    }

    public ListViewLayoutDto GetBenutzerListViewLayout(BenutzerKey benutzerKey, ListViewLayoutKey layoutKey)
    {
        var entity = Read(benutzerKey.kBenutzer, layoutKey.Name);
        if (entity is null)
        {
            return null;
        }

        return new ListViewLayoutDto
        {
            BenutzerKey = entity.BenutzerKey,
            ListViewLayoutKey = layoutKey,
            LayoutValue = ListViewLayoutSerializer.Deserialize(entity.Wert, GridLayout.Empty),
            LayoutSettingKey = new LayoutSettingKey(entity.UserLayoutKey.kUserLayout)
        };
    }

    public ListViewLayoutDto GetGlobalListViewLayout(ListViewLayoutKey layoutKey)
    {
        // The global layout is the row stored under the pseudo user key -1. It is read through the
        // same cache as any user's row.
        return GetBenutzerListViewLayout(BenutzerKey.GlobalUserBenutzerKey, layoutKey);
    }

    public IList<UserLayoutDto> GetNamedBenutzerLayoutAndFallback(BenutzerKey benutzerKey, BenutzerKey fallbackBenutzerKey, NamedLayoutKey layoutKey)
    {
        // Distinct drops the fallback key when it equals the user's key, so one row is not
        // returned twice. The user's row comes before the fallback's, and missing rows are
        // filtered out, so the list holds zero to two entries.
        return new[] { benutzerKey, fallbackBenutzerKey }
            .Distinct()
            .Select(key => Read(key.kBenutzer, layoutKey.Name))
            .Where(entity => entity is not null)
            .Select(entity => new UserLayoutDto
            {
                BenutzerKey = entity.BenutzerKey,
                NamedLayoutKey = entity.NamedLayoutKey,
                LayoutValue = entity.Wert
            })
            .ToList();
    }

    /// <summary>
    /// Each layout is stored under its own name for the given user; the stored row's key is handed
    /// back in LayoutSettingKey.
    /// </summary>
    public bool InsertOrUpdateLayoutData(BenutzerKey benutzerKey, IList<ListViewLayoutDto> layouts)
    {
        foreach (var layout in layouts)
        {
            // Layouts are written one at a time, each on its own connection. The returned
            // kUserLayout is set on the caller's DTO, so a layout stored for the first time comes
            // back with its key.
            var kUserLayout = Write(benutzerKey.kBenutzer, layout.ListViewLayoutKey.Name, ListViewLayoutSerializer.Serialize(layout.LayoutValue));
            layout.LayoutSettingKey = new LayoutSettingKey(kUserLayout);
        }

        // The result is true whenever every write returns; it is never false.
        return true;
    }

    public void SaveLayout(string layoutValue, NamedLayoutKey layoutKey, BenutzerKey benutzerKey)
    {
        Write(benutzerKey.kBenutzer, layoutKey.Name, layoutValue);
    }

    public void InvalidateCache()
    {
        _cache.Clear();
    }

    private UserLayoutEntity Read(int kBenutzer, string cName)
    {
        if (_cache.TryGetValue((kBenutzer, cName), out var cached))
        {
            return cached;
        }

        using var connection = _connectionFactory();
        var entity = connection.Query<UserLayoutEntity>(SelectLayout, new { kBenutzer, cName }).FirstOrDefault();
        // A null result is cached as well, so a missing layout is not queried again until a write
        // for that pair or InvalidateCache.
        _cache[(kBenutzer, cName)] = entity;
        return entity;
    }

    private int Write(int kBenutzer, string cName, string cWert)
    {
        using var connection = _connectionFactory();
        var kUserLayout = connection.ExecuteScalar<int>(UpsertLayout, new { kBenutzer, cName, cWert });
        // The entry is removed rather than replaced with the written value, so the next Read
        // fetches the full row, including kUserLayout.
        _cache.TryRemove((kBenutzer, cName), out _);
        return kUserLayout;
    }
}
