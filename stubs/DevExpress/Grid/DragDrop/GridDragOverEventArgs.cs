// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid.DragDrop;

public delegate void GridDragOverEventHandler(object sender, GridDragOverEventArgs e);

public class GridDragOverEventArgs : DragDropEventArgsBase
{
    public GridControl GridControl { get; set; }
    public object TargetRow { get; set; }
    public int TargetRowHandle { get; set; }
}
