/*
 * Selection handler for a grid shown through a TableView; its constructor attaches the grid
 * selection handler and replays pending synchronizer requests after the base has subscribed to
 * requests.
 */
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.ListView.Contracts.Selection;

namespace CYLATRO.Wawi.ListView.GridControlBehavior.Selection;

internal sealed class SingleRowTableViewSelectionHandler : SingleRowDataViewSelectionHandlerBase, ISelectionHandler
{
   public SingleRowTableViewSelectionHandler(GridControl gridControl, TableView tableView, ISelectionSynchronizer selectionSynchronizer)
      : base(gridControl, tableView, selectionSynchronizer)
   {
      RestoreSelectionChangedHandler();
   }
}
