// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.Xpf.Grid.Native;

namespace DevExpress.Xpf.Grid;

/// <summary>Row copy: tab-separated values of the given rows, one line per row.</summary>
public class RowsClipboardController
{
    public class RowsClipboardDataProvider
    {
        private readonly IEnumerable<KeyValuePair<DataControlBase, int>> _rows;

        public RowsClipboardDataProvider(IEnumerable<KeyValuePair<DataControlBase, int>> rows, ClipboardController controller) => _rows = rows;

        public string GetTextFromClipboard() =>
            string.Join(Environment.NewLine, _rows.Select(r => ClipboardController.RowText(r.Key as GridControl, r.Value)));
    }
}
