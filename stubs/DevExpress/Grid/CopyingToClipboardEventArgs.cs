// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Grid;

public delegate void CopyingToClipboardEventHandler(object sender, CopyingToClipboardEventArgs e);

public class CopyingToClipboardEventArgs : RoutedEventArgs
{
}
