// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Grid;

public class RowData : DependencyObject
{
    public object Row { get; set; }
    public RowHandle RowHandle { get; set; }
    public bool IsSelected { get; set; }
}
