// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Grid;

public delegate void ShowingEditorEventHandler(object sender, ShowingEditorEventArgs e);

public class ShowingEditorEventArgs : CancelRoutedEventArgs
{
    public GridColumn Column { get; set; }
    public object Row { get; set; }
}
