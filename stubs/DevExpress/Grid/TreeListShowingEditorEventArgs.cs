// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Grid;

public delegate void TreeListShowingEditorEventHandler(object sender, TreeListShowingEditorEventArgs e);

public class TreeListShowingEditorEventArgs : CancelRoutedEventArgs
{
    public ColumnBase Column { get; set; }
    public TreeListNode Node { get; set; }
}
