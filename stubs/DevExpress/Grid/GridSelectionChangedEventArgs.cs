// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.ComponentModel;
using System.Windows;

namespace DevExpress.Xpf.Grid;

public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs e);

public class GridSelectionChangedEventArgs : RoutedEventArgs
{
    public CollectionChangeAction Action { get; set; }
    public int ControllerRow { get; set; }
}
