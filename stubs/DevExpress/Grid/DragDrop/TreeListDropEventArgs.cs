// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid.DragDrop;

public delegate void TreeListDropEventHandler(object sender, TreeListDropEventArgs e);

public class TreeListDropEventArgs : DragDropEventArgsBase
{
    public TreeListNode TargetNode { get; set; }
}
