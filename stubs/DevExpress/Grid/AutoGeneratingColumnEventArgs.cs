// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Grid;

public delegate void AutoGeneratingColumnEventHandler(object sender, AutoGeneratingColumnEventArgs e);

public class AutoGeneratingColumnEventArgs : CancelRoutedEventArgs
{
    public GridColumn Column { get; set; }
}
