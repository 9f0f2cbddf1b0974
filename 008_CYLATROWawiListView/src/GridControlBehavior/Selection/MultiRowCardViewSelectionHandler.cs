/*
 * Multi-row selection handler for a CardView; the shared base receives grid, view and
 * synchronizer.
 */
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.ListView.Contracts.Selection;

namespace CYLATRO.Wawi.ListView.GridControlBehavior.Selection;

internal sealed class MultiRowCardViewSelectionHandler : MultiRowDataViewSelectionHandlerBase
{
    private CardView _cardView;

    public MultiRowCardViewSelectionHandler(GridControl gridControl, CardView cardView, ISelectionSynchronizer selectionSynchronizer) : base(gridControl, cardView, selectionSynchronizer)
    {
        _cardView = cardView;
        // Runs after the base constructor and field assignment.
        RestoreSelectionChangedHandler();
    }
}
