/*
 * Groups the column renames for one list view layout in a dictionary keyed by old column name, so
 * each old column has at most one rename. Both the constructor and Add reject a second mapping for
 * an old name that is already present with an ArgumentException.
 */
using System;
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.ListView.ApplicationServices;

public sealed class ListViewLayoutColumnRenameMappingCollection : Dictionary<string, ListViewLayoutColumnRenameMapping>
{
    public ListViewLayoutColumnRenameMappingCollection(ListViewLayoutKey listViewLayoutKey)
        : this(listViewLayoutKey, new List<ListViewLayoutColumnRenameMapping>())
    {
    }

    public ListViewLayoutColumnRenameMappingCollection(ListViewLayoutKey listViewLayoutKey,
        ICollection<ListViewLayoutColumnRenameMapping> columnMappings)
    {
        ListViewLayoutKey = listViewLayoutKey;
        foreach (var mapping in columnMappings)
        {
            // Here the dictionary's own Add throws the ArgumentException for a duplicate OldName,
            // with its own message instead of the German one below.
            base.Add(mapping.OldName, mapping);
        }
    }

    /// <summary>
    /// This overload takes the key from the mapping itself; the inherited Add with key and value
    /// remains callable alongside it.
    /// </summary>
    public void Add(ListViewLayoutColumnRenameMapping columnMapping)
    {
        if (ContainsKey(columnMapping.OldName))
        {
            throw new ArgumentException($"Es existiert bereits ein Eintrag für die Spalte {columnMapping.OldName}",
                nameof(columnMapping));
        }

        base.Add(columnMapping.OldName, columnMapping);
    }

    public ListViewLayoutKey ListViewLayoutKey { get; }
}
