// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid;

public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

public class CustomColumnDisplayTextEventArgs : EventArgs
{
    public GridColumn Column { get; set; }
    public object Value { get; set; }
    public string DisplayText { get; set; }
}
