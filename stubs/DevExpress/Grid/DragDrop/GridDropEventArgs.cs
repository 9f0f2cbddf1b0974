// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid.DragDrop;

public delegate void GridDropEventHandler(object sender, GridDropEventArgs e);

public class GridDropEventArgs : DragDropEventArgsBase
{
    public GridControl GridControl { get; set; }
    public object TargetRow { get; set; }
    public int TargetRowHandle { get; set; }
}
