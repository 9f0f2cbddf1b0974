// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.Xpf.Grid.TreeList;

namespace DevExpress.Xpf.Grid;

/// <summary>Tree-list cell copy: the cells' values, tab-separated per row.</summary>
public class TreeListRowsClipboardController
{
    public TreeListRowsClipboardController(TreeListView view) => View = view;

    public TreeListView View { get; }

    public class TreeListCellsClipboardDataProvider
    {
        private readonly IEnumerable<TreeListCell> _cells;
        private readonly TreeListRowsClipboardController _controller;

        public TreeListCellsClipboardDataProvider(IEnumerable<TreeListCell> cells, TreeListRowsClipboardController controller)
        {
            _cells = cells;
            _controller = controller;
        }

        public string GetTextFromClipboard() =>
            Native.ClipboardController.CellsText(_controller.View?.DataControl as GridControl, _cells, c => c.RowHandle, c => c.Column);
    }
}
