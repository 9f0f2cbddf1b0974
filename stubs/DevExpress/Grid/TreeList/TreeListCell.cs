// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.Xpf.Grid;

namespace DevExpress.Xpf.Grid.TreeList;

public class TreeListCell
{
    public TreeListCell(int rowHandle, ColumnBase column)
    {
        RowHandle = rowHandle;
        Column = column;
    }

    public int RowHandle { get; }
    public ColumnBase Column { get; }
}
