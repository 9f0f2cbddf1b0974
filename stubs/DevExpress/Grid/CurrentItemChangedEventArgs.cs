// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Grid;

public delegate void CurrentItemChangedEventHandler(object sender, CurrentItemChangedEventArgs e);

public class CurrentItemChangedEventArgs : RoutedEventArgs
{
    public object OldItem { get; set; }
    public object NewItem { get; set; }
}
