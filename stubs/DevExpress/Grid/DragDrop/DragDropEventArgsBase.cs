// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Collections;
using System.Windows;

namespace DevExpress.Xpf.Grid.DragDrop;

public abstract class DragDropEventArgsBase : RoutedEventArgs
{
    public IList DraggedRows { get; set; }
    public DropTargetType DropTargetType { get; set; }
    public DragDropManagerBase SourceManager { get; set; }
    public object SourceControl { get; set; }
    public bool AllowDrop { get; set; }
    public bool ShowDropMarker { get; set; }
    public bool ShowDragInfo { get; set; }
}
