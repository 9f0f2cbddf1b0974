// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Grid;

public class GridRowValidationEventArgs : RoutedEventArgs
{
    public object Row { get; set; }
    public object Value { get; set; }
    public bool IsValid { get; set; } = true;
    public object ErrorContent { get; set; }
}
