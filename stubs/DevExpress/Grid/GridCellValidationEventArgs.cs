// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid;

public delegate void GridCellValidationEventHandler(object sender, GridCellValidationEventArgs e);

public class GridCellValidationEventArgs : GridRowValidationEventArgs
{
    public GridColumn Column { get; set; }
}
