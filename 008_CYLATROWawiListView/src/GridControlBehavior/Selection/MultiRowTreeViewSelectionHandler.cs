/*
 * Multi-row selection handler for a TreeListView. The constructor stores the view, passes it to
 * the shared base, then calls RestoreSelectionChangedHandler to start tracking grid selection
 * changes.
 */
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.ListView.Contracts.Selection;
using CYLATRO.Wawi.ListView.GridControlBehavior.Selection.Extensions;

namespace CYLATRO.Wawi.ListView.GridControlBehavior.Selection;

internal sealed class MultiRowTreeViewSelectionHandler :
    MultiRowDataViewSelectionHandlerBase
{
    private readonly TreeListView _treeListView;

    public MultiRowTreeViewSelectionHandler(GridControl gridControl, TreeListView treeListView,
        ISelectionSynchronizer selectionSynchronizer)
        : base(gridControl, treeListView, selectionSynchronizer)
    {
        _treeListView = treeListView;
        RestoreSelectionChangedHandler();
    }
}
