// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Grid.DragDrop;

public delegate void GridStartDragEventHandler(object sender, GridStartDragEventArgs e);

public class GridStartDragEventArgs : RoutedEventArgs
{
    public bool CanDrag { get; set; } = true;
}
