// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Grid;

public delegate void ItemsSourceChangedEventHandler(object sender, ItemsSourceChangedEventArgs e);

public class ItemsSourceChangedEventArgs : RoutedEventArgs
{
    public ItemsSourceChangedEventArgs(object oldItemsSource, object newItemsSource)
    {
        OldItemsSource = oldItemsSource;
        NewItemsSource = newItemsSource;
    }

    public object OldItemsSource { get; }
    public object NewItemsSource { get; }
}
