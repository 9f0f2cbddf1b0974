// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.Grid;

public delegate void EditorEventHandler(object sender, EditorEventArgs e);

public class EditorEventArgs : RoutedEventArgs
{
    public BaseEdit Editor { get; set; }
    public ColumnBase Column { get; set; }
    public int RowHandle { get; set; }
}
