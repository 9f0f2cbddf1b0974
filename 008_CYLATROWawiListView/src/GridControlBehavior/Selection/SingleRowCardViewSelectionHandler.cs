/*
 * Single-row selection handler for a CardView. The constructor passes the grid, card view and
 * synchronizer to its base, then calls RestoreSelectionChangedHandler to start tracking selection.
 */
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.ListView.Contracts.Selection;
using CYLATRO.Wawi.ListView.GridControlBehavior.Selection.Extensions;

namespace CYLATRO.Wawi.ListView.GridControlBehavior.Selection;

internal sealed class SingleRowCardViewSelectionHandler :
    SingleRowDataViewSelectionHandlerBase, ISelectionHandler
{

    public SingleRowCardViewSelectionHandler(GridControl gridControl, CardView cardView,
        ISelectionSynchronizer selectionSynchronizer)
        : base(gridControl, cardView, selectionSynchronizer)
    {
        RestoreSelectionChangedHandler();
    }
}
