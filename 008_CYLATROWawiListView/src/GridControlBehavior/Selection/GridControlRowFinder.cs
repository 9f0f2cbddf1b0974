/*
 * Maps between grid rows and data items. It turns the current selection into a handle-to-row
 * dictionary and finds a row by the value of an id field. It also maps item objects back to their
 * row handles. TreeListView paths work through nodes and return node content, while table paths
 * read rows by handle. A miss is reported either as a RowSearchResult with handle int.MinValue and
 * a null row, or by leaving the entry out of the returned dictionary. Server mode is rejected for
 * item lookup and for tree row reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Data.TreeList;
using DevExpress.Xpf.Grid;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Wawi.ListView.GridControlBehavior.Selection;

internal sealed class GridControlRowFinder
{
    private async Task<IReadOnlyDictionary<int, object>> EmitSelectedItemsFromGridControl(
        GridControl gridControl, DataViewBase tableView, int controllerRow)
    {
        // The handles are chosen first and the rows are loaded for them afterwards, with the
        // loading path chosen by view type.
        HashSet<int> uniqueRowHandles = GetRowHandlesToSelect(gridControl, tableView, controllerRow);

        var itemsToEmit = await GetRowsByRowHandlesAsync(gridControl, uniqueRowHandles);
        return itemsToEmit;
    }

    private HashSet<int> GetRowHandlesToSelect(GridControl gridControl,
        DataViewBase dataViewBase, int controllerRow)
    {
        HashSet<int> uniqueRowHandles = new HashSet<int>();

        IReadOnlyList<int>
            selectedRowHandles = gridControl.GetSelectedRowHandles().Distinct().ToList();
        int focusedHandle = dataViewBase.FocusedRowHandle;

        // The selection is used only if it is non-empty and every handle in it is valid; otherwise
        // the controller row is used, then the focused row, and otherwise the result is empty. A
        // selection of {3, invalid} falls through to controllerRow.
        if (selectedRowHandles.Any() &&
            selectedRowHandles.All(gridControl.IsValidRowHandle))
        {
            selectedRowHandles.ForEach(handle => uniqueRowHandles.Add(handle));
        }
        else if (gridControl.IsValidRowHandle(controllerRow))
        {
            uniqueRowHandles.Add(controllerRow);
        }
        else if (gridControl.IsValidRowHandle(focusedHandle))
        {
            uniqueRowHandles.Add(focusedHandle);
        }

        return uniqueRowHandles;
    }

    /// <summary>
    /// Entry point for selection; it only forwards to EmitSelectedItemsFromGridControl.
    /// </summary>
    internal async Task<IReadOnlyDictionary<int, object>> GetSelectedRowsFromGridAsync(
        GridControl gridControl, DataViewBase dataView, int controllerRow)
    {
        return await EmitSelectedItemsFromGridControl(gridControl, dataView, controllerRow);
    }

    internal async Task<RowSearchResult> FindRowByVisibleFieldValueAsync(GridControl gridControl,
        string idFieldName, object fieldValue)
    {
        // Tree views are searched directly by cell value, and the node's content is returned as
        // the row.
        if (gridControl.View is TreeListView treeView)
        {
            TreeListNode foundNode = treeView.GetNodeByCellValue(idFieldName, fieldValue);
            if (foundNode == null)
            {
                return new RowSearchResult(int.MinValue, null);
            }

            return new RowSearchResult(foundNode.RowHandle, foundNode.Content);
        }

        // Table views first resolve the handle asynchronously and then load the row through the
        // view-specific path; ConfigureAwait(true) resumes on the captured context.
        int rowHandle = await gridControl.FindRowByValueAsync(idFieldName, fieldValue);
        if (gridControl.IsValidRowHandle(rowHandle))
        {
            var rowToSelect = await GetRowsByRowHandlesAsync(
                gridControl, new HashSet<int> { rowHandle }).ConfigureAwait(true);
            if (rowToSelect.Any())
            {
                // Only one handle was requested, so the first entry is that row.
                var dealerRow = rowToSelect.First();
                return new RowSearchResult(dealerRow.Key, dealerRow.Value);
            }
        }

        return new RowSearchResult(int.MinValue, null);
    }

    internal IReadOnlyDictionary<int, object> FindRowHandlesForItems(GridControl gridControl,
        IList<object> items)
    {
        // Server mode throws here; the message directs callers to FindRowByVisibleFieldValueAsync.
        if (gridControl.IsServerMode())
        {
            throw new
                NotSupportedException("Try using FindRowByVisibleFieldValueAsync.");
        }

        if (gridControl.View is TreeListView treeView)
        {
            return GetTreeRowHandles(treeView, items);
        }

        return GetTableViewRowHandles(gridControl, items);
    }

    private IReadOnlyDictionary<int, object> GetTableViewRowHandles(GridControl gridControl,
        IList<object> rowContents)
    {
        // Nulls and duplicates are removed so that count is the number of distinct items to find.
        // For [a, null, a, b], count is 2, and the scan stops once both items are found.
        IReadOnlyList<object> distinctRowContents =
            rowContents.Where(x => x != null).Distinct().ToList();

        Dictionary<object, int> needles = distinctRowContents.ToDictionary(key => key,
            val => int.MinValue);
        int rowHandle = 0;
        int count = distinctRowContents.Count();
        // The scan runs linearly from handle 0 until a handle is invalid or every item is found.
        // Matching uses the items' equality through the dictionary.
        for (int found = 0; gridControl.IsValidRowHandle(rowHandle) && found < count; rowHandle++)
        {
            object row = gridControl.GetRow(rowHandle);
            if (row != null && needles.ContainsKey(row))
            {
                needles[row] = rowHandle;
                found++;
            }
        }

        // Items that were never found keep int.MinValue and are removed by the validity filter
        // before the dictionary is inverted to map handle to item.
        IReadOnlyDictionary<int, object> rowHandleRow = needles.Where(
                rh => gridControl.IsValidRowHandle(rh.Value))
                                                          .ToDictionary(
                                                              key => key.Value,
                                                              val => val.Key);
        return rowHandleRow;
    }

    private IReadOnlyDictionary<int, object> GetTreeRowHandles(TreeListView treeView,
        IList<object> rowContents)
    {
        // Each item is looked up as node content; items without a node are left out.
        return rowContents.Select(treeView.GetNodeByContent).Where(node => node != null)
                          .ToDictionary(
                              key => key.RowHandle,
                              val => val.Content);
    }

    /// <summary>
    /// Rows are awaited one handle at a time, and handles whose row is null are omitted.
    /// </summary>
    internal async Task<IReadOnlyDictionary<int, object>> GetRowsByRowHandles(
        GridControl gridControl, ISet<int> rowHandlesFromGrid)
    {
        var rows = new Dictionary<int, object>();
        foreach (var rowHandle in rowHandlesFromGrid)
        {
            var row = await gridControl.GetRowAsync(rowHandle);
            if (row != null)
            {
                rows.Add(rowHandle, row);
            }
        }

        return rows;
    }

    private async Task<IReadOnlyDictionary<int, object>> GetRowsByRowHandlesAsync(
        GridControl gridControl, ISet<int> rowHandlesFromGrid)
    {
        // TableView reads rows by handle. TreeListView reads nodes and throws in server mode. Any
        // other view yields an empty dictionary.
        if (gridControl.View is TableView)
        {
            return await GetRowsByRowHandles(gridControl, rowHandlesFromGrid);
        }

        if (gridControl.View is TreeListView tlv)
        {
            if (gridControl.IsServerMode())
            {
                throw new NotSupportedException();
            }

            IReadOnlyDictionary<int, object> itemsToEmit = GetNodesByRowHandle(rowHandlesFromGrid,
                tlv);

            return itemsToEmit;
        }

        return new Dictionary<int, object>();
    }

    private static IReadOnlyDictionary<int, object> GetNodesByRowHandle(
        ISet<int> rowHandlesFromGrid, TreeListView tlv)
    {
        // Handles without a node are dropped; the key is the node's own RowHandle.
        return rowHandlesFromGrid.Select(tlv.GetNodeByRowHandle).Where(node => node != null)
                                 .ToDictionary(
                                     key => key.RowHandle,
                                     val => val.Content);
    }
}
