/*
 * Extension helpers for DevExpress GridControl. They provide paired begin and end calls that batch
 * sort and column changes, and build the text of readable cells for the selected rows or the
 * current cell through the view's clipboard data providers. They also check for server mode and
 * reapply a list of sort entries. The text helpers support only TableView and TreeListView and
 * throw NotSupportedException for other views. Each Begin call needs its matching End call so the
 * batched update is released.
 */
namespace CYLATRO.Wawi.ListView.GridControlBehavior
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Controls;
    using CYLATRO.Wawi.ListView.Contracts;
    using DevExpress.Xpf.Grid;
    
    public static class GridControlExtensions
    {
        public static void BeginSortUpdateForGrid(this DevExpress.Xpf.Grid.GridControl gridControl)
        {
            var sortInfo = gridControl.SortInfo;
            sortInfo.BeginUpdate();
            // Sorting is cleared inside the update, so callers are expected to rebuild the sort
            // before calling EndSortUpdateForGrid.
            sortInfo.ClearSorting();
        }

        public static void EndSortUpdateForGrid(this DevExpress.Xpf.Grid.GridControl gridControl)
        {
            var sortInfo = gridControl.SortInfo;
            sortInfo.EndUpdate();
        }

        public static void BeginColumnsUpdateForGrid(this DevExpress.Xpf.Grid.GridControl gridControl)
        {
            gridControl.Columns.BeginUpdate();
        }

        public static void EndColumnsUpdateForGrid(this DevExpress.Xpf.Grid.GridControl gridControl)
        {
            gridControl.Columns.EndUpdate();
        }


        /// <summary>
        /// A column is readable when it is visible and does not show the given unreadable template,
        /// compared by reference.
        /// </summary>
        private static Boolean IsReadableColumn(GridColumn gridColumn, ControlTemplate unreadableCellTemplate)
        {
            return (gridColumn.DisplayTemplate != unreadableCellTemplate) && gridColumn.Visible;
        }

        public static string GetReadableRowValues(this GridControl gridControl, ControlTemplate unreadableCellTemplate)
        {
            // Every readable column of every selected row is included, so 3 selected rows and 4
            // readable columns give 12 cells of text.
            var relevanteRowHandles = gridControl.GetSelectedRowHandles().ToList();

            return gridControl.GetValuesOfValidColumns(relevanteRowHandles, gc => IsReadableColumn(gc, unreadableCellTemplate));
        }

        private static int GetFocusedRowHandle(GridControl gridControl)
        {
            // Both supported views return the same FocusedRowHandle; any other view type throws.
            switch (gridControl.View)
            {
                case TableView _:
                    return gridControl.View.FocusedRowHandle;
                case TreeListView _:
                    return gridControl.View.FocusedRowHandle;
                default:
                    throw new NotSupportedException();
            }
        }

        public static string GetReadableCellValue(this GridControl gridControl, ControlTemplate unreadableCellTemplate)
        {
            var relevanteRowHandles = new List<int>
                                          {
                                              GetFocusedRowHandle(gridControl)
                                          };

            // ReferenceEquals narrows the columns to the current column, so the text covers at
            // most one cell of the focused row.
            return gridControl.GetValuesOfValidColumns(relevanteRowHandles, gc => IsReadableColumn(gc, unreadableCellTemplate) && ReferenceEquals(gc, gridControl.CurrentColumn));
        }

        public static bool IsServerMode(this GridControl gridControl)
        {
            // Returns false when the grid has no DataController yet.
            return gridControl.DataController != null && gridControl.DataController.IsServerMode;
        }

        /// <summary>
        /// Cells are built row by row, and within each row in the order of the Columns collection;
        /// for example, handles [5, 7] with readable columns A and B give cells 5A, 5B, 7A, 7B. The
        /// view's clipboard provider then turns them into text.
        /// </summary>
        public static string GetValuesOfValidColumns(this GridControl gridControl, List<Int32> relevanteRowHandles, Func<GridColumn, Boolean> isReadable)
        {
            switch (gridControl.View)
            {
                case TreeListView view:
                    List<DevExpress.Xpf.Grid.TreeList.TreeListCell> treeListCells = new List<DevExpress.Xpf.Grid.TreeList.TreeListCell>();

                    foreach (int handle in relevanteRowHandles)
                    {
                        treeListCells.AddRange(
                            gridControl.Columns
                                .Where(isReadable)
                                .Select(validColumn => 
                                    new DevExpress.Xpf.Grid.TreeList.TreeListCell(handle, validColumn)));
                    }

                    // The tree list path uses TreeListCell and the tree list clipboard controller,
                    // because the table view provider works with GridCell instead.
                    return new DevExpress.Xpf.Grid.TreeListRowsClipboardController.TreeListCellsClipboardDataProvider(
                                                                             treeListCells,
                                                                             new DevExpress.Xpf.Grid.TreeListRowsClipboardController(view)).GetTextFromClipboard();
                case TableView view:
                    List<GridCell> gridCells = new List<GridCell>();

                    foreach (int handle in relevanteRowHandles)
                    {
                        gridCells.AddRange(
                            gridControl.Columns
                                .Where(isReadable)
                                .Select(validColumn => 
                                    new GridCell(handle, validColumn)));
                    }

                    var clipboardController =
                        new DevExpress.Xpf.Grid.Native.ClipboardController(view);

                    return
                        new DevExpress.Xpf.Grid.Native.ClipboardController.CellsClipboardDataProvider(
                            gridCells,
                            clipboardController).GetTextFromClipboard();
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Entries whose FieldName matches no column are skipped, and the rest are applied in list
        /// order. Ascending maps to Ascending, and any other direction maps to Descending.
        /// </summary>
        public static void SortGridByColumns(this GridControl gridControl, IList<SortInfo> sortInfo)
        {
            gridControl.BeginSortUpdateForGrid();
            gridControl.ClearSorting();

            foreach (SortInfo info in sortInfo)
            {
                var column = gridControl.Columns.FirstOrDefault(x => x.FieldName == info.FieldName);

                if (column != null)
                {
                    gridControl.SortBy(column, info.ListSortDirection == ListSortDirection.Ascending ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.Descending);
                }
            }

            // Ends the batched sort update started by BeginSortUpdateForGrid.
            gridControl.EndSortUpdateForGrid();
        }
    }
}
