// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid;

public delegate void TreeListCustomColumnDisplayTextEventHandler(object sender, TreeListCustomColumnDisplayTextEventArgs e);

public class TreeListCustomColumnDisplayTextEventArgs : EventArgs
{
    public ColumnBase Column { get; set; }
    public TreeListNode Node { get; set; }
    public object Value { get; set; }
    public string DisplayText { get; set; }
}
