// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Bars;

public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

public class ItemClickEventArgs : RoutedEventArgs
{
}
