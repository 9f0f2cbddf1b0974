// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid.DragDrop;

public delegate void TreeListDragOverEventHandler(object sender, TreeListDragOverEventArgs e);

public class TreeListDragOverEventArgs : DragDropEventArgsBase
{
    public TreeListNode TargetNode { get; set; }
}
