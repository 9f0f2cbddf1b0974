// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Grid.DragDrop;

public delegate void TreeListStartDragEventHandler(object sender, TreeListStartDragEventArgs e);

public class TreeListStartDragEventArgs : RoutedEventArgs
{
    public bool CanDrag { get; set; } = true;
    public TreeListNode Node { get; set; }
}
