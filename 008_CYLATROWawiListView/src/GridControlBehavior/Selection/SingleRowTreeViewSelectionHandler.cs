/*
 * Tree-list counterpart of the table handler: passes the TreeListView to the base, then attaches
 * the grid selection handler and resynchronizes, completing the wiring the base constructor leaves
 * open.
 */
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.ListView.Contracts.Selection;

namespace CYLATRO.Wawi.ListView.GridControlBehavior.Selection;

internal class SingleRowTreeViewSelectionHandler : SingleRowDataViewSelectionHandlerBase, ISelectionHandler
{
   public SingleRowTreeViewSelectionHandler(
      GridControl gridControl,
      TreeListView treeListView,
      ISelectionSynchronizer selectionSynchronizer)
      : base(gridControl, treeListView, selectionSynchronizer)
   {
      RestoreSelectionChangedHandler();
   }
}
