// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid;

public delegate void TreeListCellValidationEventHandler(object sender, TreeListCellValidationEventArgs e);

public class TreeListCellValidationEventArgs : TreeListNodeValidationEventArgs
{
    public ColumnBase Column { get; set; }
}
