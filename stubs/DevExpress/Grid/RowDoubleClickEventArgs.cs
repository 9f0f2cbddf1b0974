// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Grid;

public delegate void RowDoubleClickEventHandler(object sender, RowDoubleClickEventArgs e);

public class RowDoubleClickEventArgs : RoutedEventArgs
{
    public GridViewHitInfoBase HitInfo { get; set; }
    public new DataViewBase Source => base.Source as DataViewBase;
}
