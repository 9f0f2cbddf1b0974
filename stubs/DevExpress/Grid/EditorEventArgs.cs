// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Grid;

public delegate void EditorEventHandler(object sender, EditorEventArgs e);

public class EditorEventArgs : RoutedEventArgs
{
}
