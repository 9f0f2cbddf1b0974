// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Collections;
using System.Windows;
using DevExpress.Mvvm.UI.Interactivity;

namespace DevExpress.Xpf.Grid.DragDrop;

/// <summary>Drag and drop in a grid, attached to it as a behaviour.</summary>
public abstract class DragDropManagerBase : Behavior<DataControlBase>
{
    public bool AllowDrag { get; set; } = true;
    public bool AllowDrop { get; set; } = true;
    public DependencyObject ViewInfo { get; } = new DependencyObject();
    public IList DraggingRows { get; protected set; }
}
