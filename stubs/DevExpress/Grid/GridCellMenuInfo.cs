// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid;

public class GridCellMenuInfo : GridMenuInfo
{
    public GridColumn Column { get; set; }
    public RowData Row { get; set; }
}
