// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid;

public class GridCell
{
    public GridCell(int rowHandle, GridColumn column)
    {
        RowHandle = rowHandle;
        Column = column;
    }

    public int RowHandle { get; }
    public GridColumn Column { get; }
}
