// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Grid;

public delegate void ColumnHeaderClickEventHandler(object sender, ColumnHeaderClickEventArgs e);

public class ColumnHeaderClickEventArgs : RoutedEventArgs
{
    public ColumnBase Column { get; set; }
}
