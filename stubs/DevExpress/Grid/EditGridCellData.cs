// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Grid;

public class EditGridCellData : DependencyObject
{
    public ColumnBase Column { get; set; }
    public object Row { get; set; }
    public RowData RowData { get; set; }
}
