/*
 * Saves and restores a grid's column layout together with its conditional formatting, the latter
 * as a serialized DevExpress layout string. RestoreListViewLayout first hides every existing
 * column and pushes it to the end of the visible order. It then calls SetLayout, which applies
 * saved settings to matching columns and builds missing ones, and then SetFormatting, which
 * replays the format string. GetLayout goes the other way: it hands GetFormatting's string and the
 * current columns to GridLayoutFactory. Both serialization paths register the
 * DXSerializationHandler callbacks on the grid only for the duration of one save or restore.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using DevExpress.Xpf.Core.Serialization;
using DevExpress.Xpf.Grid;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.ListView.Serialization;
using CYLATRO.Wawi.ListView.TableListView;
using log4net;
using log4net.Appender;

namespace CYLATRO.Wawi.ListView.GridControlBehavior;

internal static class ListViewLayoutGenerator
{
    private static readonly ILog LayoutGeneratorLogger =
        LogManager.GetLogger(typeof(ListViewLayoutGenerator));

    internal static void RestoreListViewLayout(GridControl gridControl, GridLayout savedLayout)
    {
        // The counter starts high so that columns the saved layout does not mention stay hidden
        // and sort after any index the layout assigns; with three columns they get 9999, 10000 and
        // 10001.
        int colIndexCounter = 9999;
        GridColumnCollection columns = gridControl.Columns;
        columns.ForEach(col =>
        {
            col.Visible = false;
            col.VisibleIndex = colIndexCounter++;
        });
        // Formatting is restored after SetLayout, so columns that SetLayout adds are already in
        // the collection when the format string is replayed.
        gridControl.SetLayout(savedLayout);
        gridControl.SetFormatting(savedLayout.Formats);

        // Columns without a field name are only logged at debug level; they stay in the grid.
        var emptyFieldColumn =
            columns.Where(x => string.IsNullOrWhiteSpace(x.FieldName)).ToArray();
        if (emptyFieldColumn.Any())
        {
            foreach (var column in emptyFieldColumn)
            {
                LayoutGeneratorLogger.Debug(
                    $"Spalte {column.Header} konnte nicht gebunden werden, da kein Feld im Datencontainer dazu existiert.");
            }
        }
    }

    public static GridLayout GetLayout(this GridControl gridControl)
    {
        var factory = new GridLayoutFactory();
        return factory.GetLayoutFromColumns(gridControl.GetFormatting(), gridControl.Columns);
    }

    /// <summary>
    /// Excludes columns that ListViewColumnGenerator reports as dynamically generated, so SetLayout
    /// applies saved settings only to the remaining existing columns.
    /// </summary>
    private static bool IsColumnCandidateForLayoutSettings(GridColumn x)
    {
        return !ListViewColumnGenerator.IsDynamicGeneratedColumn(x);
    }

    /// <summary>
    /// Returns an empty string unless the view is a TableView or TreeListView with at least one
    /// format condition; otherwise the whole grid layout is saved, filtered by the handlers
    /// attached around the save.
    /// </summary>
    public static string GetFormatting(this GridControl gridControl)
    {
        string layout = string.Empty;
        if ((gridControl.View is TableView tableView && tableView.FormatConditions.Any()) ||
            (gridControl.View is TreeListView treeListView && treeListView.FormatConditions.Any()))
        {
            DXSerializer.AddShouldSerializeCollectionItemHandler(gridControl,
                DXSerializationHandler.HandleShouldSerializeCollection);
            DXSerializer.AddAllowPropertyHandler(gridControl,
                DXSerializationHandler.HandleAllowProperty);


            using (var myStream = new MemoryStream())
            {
                gridControl.SaveLayoutToStream(myStream);
                // Rewinds the stream so the reader starts at the first byte written by
                // SaveLayoutToStream.
                myStream.Position = 0;
                using (var reader = new StreamReader(myStream))
                {
                    layout = reader.ReadToEnd();
                }
            }

            // The handlers are detached again so they affect only this save.
            DXSerializer.RemoveShouldSerializeCollectionItemHandler(gridControl,
                DXSerializationHandler.HandleShouldSerializeCollection);
            DXSerializer.RemoveAllowPropertyHandler(gridControl,
                DXSerializationHandler.HandleAllowProperty);
        }

        return layout;
    }

    public static void SetLayout(this GridControl gridControl, GridLayout gridLayout)
    {
        // Saved entries whose key starts with "dynamicGeneratedColumn" are never matched against
        // existing columns; in the second pass they can still be built as new columns if they are
        // unbound.
        var columnsWithoutDynamicColumns = gridLayout.Columns
                                                     .Where(col =>
                                                         !col.Key.StartsWith("dynamicGeneratedColumn"))
                                                     .ToDictionary(x => x.Key, y => y.Value);

        var fieldsTouched = new HashSet<string>();
        var existingColumnsCandidatesForSettings = gridControl.Columns.Where(
            IsColumnCandidateForLayoutSettings).ToList();

        Type entityType = TableListViewColumnFactory.GetCurrentItemType(gridControl);
        IList<PropertyInfo> entityProperties =
            TableListViewColumnFactory.GetPropertiesForColumnGeneration(entityType);

        var columnFactory = new GridColumnBuilder();

        // First pass: an existing column whose FieldName equals a saved key receives that key's
        // settings, and the key is recorded so the second pass skips it.
        foreach (GridColumn column in existingColumnsCandidatesForSettings)
        {
            if (columnsWithoutDynamicColumns.TryGetValue(column.FieldName, out var layoutColumn))
            {
                GridColumnBuilder.ApplyLayoutSettingsToGridColumn(column, layoutColumn);
                fieldsTouched.Add(column.FieldName);
            }
        }

        var generatedColumns = new HashSet<GridColumn>();
        // Second pass: each saved entry that is still unmatched becomes a new column only if its
        // key names an entity property or it is marked as unbound; any other entry is dropped.
        foreach (var col in gridLayout.Columns)
        {
            if (fieldsTouched.Contains(col.Key))
            {
                continue;
            }

            GridLayoutColumn columnData = col.Value;
            bool isPartOfEntity = IsGridLayoutColumnPartOfEntity(col.Key, entityProperties);
            bool isDynamicColumn = IsDynamicColumn(columnData);
            if (isPartOfEntity || isDynamicColumn)
            {
                GridColumn newColumn = columnFactory.BuildLayoutColumn(col.Key, columnData);
                generatedColumns.Add(newColumn);
            }
        }

        if (generatedColumns.Any())
        {
            gridControl.Columns.AddRange(generatedColumns);
        }
    }

    /// <summary>
    /// An empty property list counts every field as part of the entity, so no saved column is
    /// rejected for that reason.
    /// </summary>
    private static bool IsGridLayoutColumnPartOfEntity(string fieldName,
        IList<PropertyInfo> entityProperties)
    {
        return entityProperties.Count == 0 ||
               entityProperties.Any(x => x.Name == fieldName);
    }

    internal static bool IsDynamicColumn(GridLayoutColumn columnData)
    {
        // A null UnboundType maps to 0, so only a set, nonzero value marks the column as dynamic.
        return columnData.UnboundType.GetValueOrDefault() != 0;
    }

    public static void SetFormatting(this GridControl gridControl, string? format)
    {
        // A null or empty format string leaves the grid's current formatting untouched.
        if (string.IsNullOrEmpty(format))
        {
            return;
        }

        using (var myStream = new MemoryStream())
        {
            // The string is written into memory as UTF-16, flushed out of the writer's buffer and
            // rewound so that RestoreLayoutFromStream reads it from the start.
            using (var writer = new StreamWriter(myStream, new UnicodeEncoding()))
            {
                try
                {
                    DXSerializer.AddShouldSerializeCollectionItemHandler(gridControl,
                        DXSerializationHandler.HandleShouldSerializeCollection);
                    DXSerializer.AddAllowPropertyHandler(gridControl,
                        DXSerializationHandler.HandleAllowProperty);
                    writer.Write(format);
                    writer.Flush();
                    myStream.Seek(0, SeekOrigin.Begin);
                    gridControl.RestoreLayoutFromStream(myStream);
                }
                finally
                {
                    // Runs in finally so the handlers are detached even when the restore throws.
                    DXSerializer.RemoveShouldSerializeCollectionItemHandler(gridControl,
                        DXSerializationHandler.HandleShouldSerializeCollection);
                    DXSerializer.RemoveAllowPropertyHandler(gridControl,
                        DXSerializationHandler.HandleAllowProperty);
                    writer.Dispose();
                }
            }
        }
    }
}
