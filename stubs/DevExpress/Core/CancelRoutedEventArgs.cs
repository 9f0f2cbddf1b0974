// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Core;

public class CancelRoutedEventArgs : RoutedEventArgs
{
    public bool Cancel { get; set; }
}
