// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Grid.DragDrop;

public static class DragDropAction
{
    public static readonly DependencyProperty DestinyProperty = DependencyProperty.RegisterAttached("Destiny", typeof(DragDropDestiny), typeof(DragDropAction));
}
