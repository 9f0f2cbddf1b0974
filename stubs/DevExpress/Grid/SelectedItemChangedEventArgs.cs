// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Grid;

public delegate void SelectedItemChangedEventHandler(object sender, SelectedItemChangedEventArgs e);

public class SelectedItemChangedEventArgs : RoutedEventArgs
{
    public object OldItem { get; set; }
    public object NewItem { get; set; }
}
