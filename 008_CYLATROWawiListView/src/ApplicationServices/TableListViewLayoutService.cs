/*
 * Reads, writes and bulk-renames table list view layouts stored as JSON strings, through a
 * repository built on the layout data gateway. Loading prefers the user's stored entry, then the
 * global user's entry, then an empty layout. Renaming checks the mapping collections and loads the
 * matching stored layouts on one connection. It rewrites the columns and format text of each
 * layout that has a renamed column, writes only those back in one update and then invalidates the
 * gateway cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using CYLATRO.Data.Contracts.Gateways.Benutzer;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Database;
using CYLATRO.Identity.Abstractions;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.ListView.Repository;
using Newtonsoft.Json;

namespace CYLATRO.Wawi.ListView.ApplicationServices;

public sealed class TableListViewLayoutService
{
    private readonly ILayoutDataGateway _layoutDataGateway;
    private readonly TableListViewLayoutRepository _repository;

    public TableListViewLayoutService(ILayoutDataGateway layoutDataGateway)
    {
        _layoutDataGateway = layoutDataGateway;
        _repository = new TableListViewLayoutRepository(layoutDataGateway);
    }

    public async Task<GridLayout> GetUserTableLayoutAsync(ListViewLayoutKey listViewLayoutKey,
        BenutzerKey benutzerKey)
    {
        var listings = await _repository.GetUserTableLayoutAsync(listViewLayoutKey, benutzerKey).ConfigureAwait(false);
        // The user's own entry wins and the global user's entry is the fallback; a value that
        // fails to deserialize also ends in GridLayout.Empty.
        var layoutEntity = listings.FirstOrDefault(x => x.BenutzerKey == benutzerKey)
                           ?? listings.FirstOrDefault(x => x.BenutzerKey == BenutzerKey.GlobalUserBenutzerKey);
        if (layoutEntity != null)
        {
            return ListViewLayoutSerializer.Deserialize(layoutEntity.Wert, GridLayout.Empty);
        }

        return GridLayout.Empty;
    }

    public async Task SaveUserTableLayoutAsync(ListViewLayoutKey currentLayoutKey, GridLayout currentLayout,
        BenutzerKey benutzerKey)
    {
        var value = ListViewLayoutSerializer.Serialize(currentLayout);
        await _repository.SaveUserTableLayoutAsync(currentLayoutKey, value, benutzerKey).ConfigureAwait(false);
    }

    public void RenameListViewLayoutColumns(ListViewLayoutColumnRenameMappingCollection columnMapping)
    {
        RenameListViewLayoutColumns(new List<ListViewLayoutColumnRenameMappingCollection>
            { columnMapping });
    }

    public void RenameListViewLayoutColumns(
        ICollection<ListViewLayoutColumnRenameMappingCollection> columnMappings)
    {
        // Without a caller connection, a batch session is begun on the current database
        // connection, and it is disposed when this method returns, after the updates have run on
        // it.
        using var connection = ((DbSessionBase)DbConnectionManager.Current.GetDatabaseConnection()).BeginBatch();
        RenameListViewLayoutColumns(connection, columnMappings);
    }

    public void RenameListViewLayoutColumns(IDatabaseConnection connection,
        ListViewLayoutColumnRenameMappingCollection columnMapping)
    {
        RenameListViewLayoutColumns(connection, new List<ListViewLayoutColumnRenameMappingCollection>
            { columnMapping });
    }

    public void RenameListViewLayoutColumns(IDatabaseConnection connection,
        ICollection<ListViewLayoutColumnRenameMappingCollection> columnMappings)
    {
        connection.ArgumentNotNull(nameof(connection));
        columnMappings.ArgumentNotNull(nameof(columnMappings));

        if (!columnMappings.Any())
        {
            throw new ArgumentException("columnMappings darf nicht leer sein.", nameof(columnMappings));
        }

        // Distinct uses the key type's equality, so two collections for the same layout give two
        // mappings but only one key, and the call is rejected.
        var layoutKeys = columnMappings.Select(columnMapping => columnMapping.ListViewLayoutKey).Distinct().ToList();
        if (layoutKeys.Count != columnMappings.Count)
        {
            throw new ArgumentException("columnMappings enthält doppelte ListViewLayoutKeys.", nameof(columnMappings));
        }

        var layouts = _repository.GetLayoutsByKeys(connection, layoutKeys);

        var updatedLayouts = new List<UserLayoutEntity>();
        foreach (var layout in layouts)
        {
            // Single throws unless exactly one collection has a key whose Name equals the stored
            // layout's; a null result means nothing was renamed, so the stored value is not
            // rewritten.
            var newLayout = GetNewLayout(
                columnMappings.Single(columnMapping => columnMapping.ListViewLayoutKey.Name == layout.NamedLayoutKey.Name),
                layout);
            if (newLayout != null)
            {
                layout.Wert = ListViewLayoutSerializer.Serialize(newLayout);
                updatedLayouts.Add(layout);
            }
        }

        // With no changed layout, both the database update and the cache invalidation are skipped.
        if (!updatedLayouts.Any())
        {
            return;
        }

        connection.Update(updatedLayouts);
        // Runs after the write, so that the gateway's cached layouts are dropped once the renamed
        // values are in the database.
        _layoutDataGateway.InvalidateCache();
    }

    private static GridLayout GetNewLayout(
        ListViewLayoutColumnRenameMappingCollection columnMappings,
        UserLayoutEntity layout)
    {
        // Reads with Json.NET's default settings rather than ListViewLayoutSerializer.Deserialize,
        // so malformed stored JSON throws here instead of falling back; a null or empty column set
        // leaves the layout untouched.
        var oldLayout = JsonConvert.DeserializeObject<GridLayout>(layout.Wert);
        if (oldLayout?.Columns == null || !oldLayout.Columns.Any())
        {
            return null;
        }

        var newColumns = CreateNewColumnCollection(oldLayout.Columns, columnMappings);
        if (newColumns == null)
        {
            return null;
        }

        var newFormat = CreateNewFormat(oldLayout.Formats, columnMappings);
        return new GridLayout(newColumns, newFormat);
    }

    private static Dictionary<string, GridLayoutColumn> CreateNewColumnCollection(
        Dictionary<string, GridLayoutColumn> layoutColumns,
        ListViewLayoutColumnRenameMappingCollection columnMapping)
    {
        var renamed = false;
        var newColumnCollection = new Dictionary<string, GridLayoutColumn>();
        foreach (var kv in layoutColumns)
        {
            var columnName = kv.Key;
            var layoutColumn = kv.Value;
            // Order matters. With columns A then B and a mapping from A to B, A is stored as B and
            // is then overwritten by the original B. With B then A, B is kept and A keeps the name
            // A.
            if (columnMapping.TryGetValue(columnName, out var renameInfo) &&
                !newColumnCollection.ContainsKey(renameInfo.NewName))
            {
                // A renamed column takes the mapping's NewHeader as its original header, while a
                // column that is not renamed keeps its OriginalHeader.
                newColumnCollection.Add(renameInfo.NewName, CreateClone(layoutColumn, renameInfo.NewHeader));
                renamed = true;
            }
            else
            {
                // A stored column keeps its name, also when an earlier column was renamed to it.
                newColumnCollection[columnName] = CreateClone(layoutColumn, layoutColumn.OriginalHeader);
            }
        }

        if (!renamed)
        {
            return null;
        }

        return newColumnCollection;
    }

    private static GridLayoutColumn CreateClone(GridLayoutColumn source,
        string updatedColumnHeader)
    {
        // A header the user changed, where Header differs from OriginalHeader, survives. Example:
        // Header Qty with OriginalHeader Menge and new header Anzahl gives Header Qty and
        // OriginalHeader Anzahl; Header and OriginalHeader both Menge give Anzahl for both.
        var newColumnHeader = source.Header != source.OriginalHeader ? source.Header : updatedColumnHeader;
        return new GridLayoutColumn(newColumnHeader, source.Visible, source.VisibleIndex,
            source.ShowInColumnChooser, source.UnboundType, source.UnboundExpression, source.Width,
            source.SortIndex, source.SortOrder, updatedColumnHeader, source.DisplayFormat, source.GroupIndex);
    }

    private static string CreateNewFormat(string oldFormat,
        ListViewLayoutColumnRenameMappingCollection oldToNewColumnMap)
    {
        if (oldFormat == null)
        {
            return string.Empty;
        }

        var sb = new StringBuilder(oldFormat);
        foreach (var kv in oldToNewColumnMap)
        {
            // Replacements run in turn over the same text, so with mappings from A to B and from B
            // to C enumerated in that order, [A] ends as [C]; unbracketed names stay unchanged.
            sb.Replace($"[{kv.Value.OldName}]", $"[{kv.Value.NewName}]");
        }

        return sb.ToString();
    }
}
