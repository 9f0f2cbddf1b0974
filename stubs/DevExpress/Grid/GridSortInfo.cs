// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.ComponentModel;
using System.Windows;

namespace DevExpress.Xpf.Grid;

public class GridSortInfo : DependencyObject
{
    public string FieldName { get; set; }
    public ListSortDirection SortOrder { get; set; }
}
