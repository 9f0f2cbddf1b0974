// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid.DragDrop;

public class TreeListDragDropManager : DragDropManagerBase
{
    public event TreeListDragOverEventHandler DragOver;
    public event TreeListDropEventHandler Drop;
    public event TreeListStartDragEventHandler StartDrag;
}
