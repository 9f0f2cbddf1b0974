// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.ComponentModel;

namespace DevExpress.Xpf.Grid.Native;

/// <summary>Cell copy: the cells' values, tab-separated per row, rows on separate lines.</summary>
public class ClipboardController
{
    public ClipboardController(DataViewBase view) => View = view;

    public DataViewBase View { get; }

    internal static string CellText(GridControl grid, int rowHandle, ColumnBase column)
    {
        var row = grid?.GetRow(rowHandle);
        if (row == null || column?.FieldName == null)
        {
            return string.Empty;
        }
        return Convert.ToString(TypeDescriptor.GetProperties(row)[column.FieldName]?.GetValue(row)) ?? string.Empty;
    }

    // One line per row, the row's cells tab-separated, in the given order.
    internal static string CellsText<TCell>(GridControl grid, IEnumerable<TCell> cells, Func<TCell, int> rowHandle, Func<TCell, ColumnBase> column) =>
        string.Join(Environment.NewLine, cells.GroupBy(rowHandle).Select(row => string.Join("\t", row.Select(c => CellText(grid, rowHandle(c), column(c))))));

    internal static string RowText(GridControl grid, int rowHandle) =>
        grid == null ? string.Empty : string.Join("\t", grid.Columns.Where(c => c.Visible).Select(c => CellText(grid, rowHandle, c)));

    public class CellsClipboardDataProvider
    {
        private readonly IEnumerable<GridCell> _cells;
        private readonly ClipboardController _controller;

        public CellsClipboardDataProvider(IEnumerable<GridCell> cells, ClipboardController controller)
        {
            _cells = cells;
            _controller = controller;
        }

        public string GetTextFromClipboard() => CellsText(_controller.View?.DataControl as GridControl, _cells, c => c.RowHandle, c => c.Column);
    }
}
