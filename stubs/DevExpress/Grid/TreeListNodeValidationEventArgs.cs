// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Grid;

public class TreeListNodeValidationEventArgs : RoutedEventArgs
{
    public TreeListNode Node { get; set; }
    public object Value { get; set; }
    public bool IsValid { get; set; } = true;
    public object ErrorContent { get; set; }
}
