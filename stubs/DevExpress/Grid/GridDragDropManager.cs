// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.Xpf.Grid.DragDrop;

namespace DevExpress.Xpf.Grid;

public class GridDragDropManager : DragDropManagerBase
{
    public event GridDragOverEventHandler DragOver;
    public event GridDropEventHandler Drop;
    public event GridStartDragEventHandler StartDrag;
}
