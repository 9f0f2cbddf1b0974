/*
 * Multi-row selection handler for a TableView. It passes the grid, view and synchronizer to the
 * shared base, then turns on grid selection tracking and reconciles the current selection.
 */
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.ListView.Contracts.Selection;
using CYLATRO.Wawi.ListView.GridControlBehavior.Selection.Extensions;
namespace CYLATRO.Wawi.ListView.GridControlBehavior.Selection;

internal sealed class MultiRowTableViewSelectionHandler : MultiRowDataViewSelectionHandlerBase
{

    public MultiRowTableViewSelectionHandler(GridControl gridControl, TableView tableView,
        ISelectionSynchronizer selectionSynchronizer)
        : base(gridControl, tableView, selectionSynchronizer)
    {
        RestoreSelectionChangedHandler();
    }

}
