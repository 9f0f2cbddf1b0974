using DevExpress.Xpf.Grid;

namespace CYLATRO.Wawi.ListView.TableListView;

public partial class TableListViewControl
{
    /// <summary>
    /// Makes the given rows the grid's selection; rows the grid does not hold are skipped. The first
    /// selected row is scrolled into view and focused.
    /// </summary>
    private void SelectItemsInTableListView(WawiGridControl gridControl, IList<object> items)
    {
        var rowHandles = _gridControlRowFinder.FindRowHandlesForItems(gridControl, items);

        gridControl.BeginSelection();
        gridControl.UnselectAll();
        foreach (var rowHandle in rowHandles.Keys)
        {
            gridControl.SelectItem(rowHandle);
        }

        gridControl.EndSelection();

        if (rowHandles.Count > 0)
        {
            BringSingleRowIntoView(gridControl, rowHandles.Keys.First());
        }
    }
}
