// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;
using DevExpress.Xpf.Bars;

namespace DevExpress.Xpf.Grid;

public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

public class GridMenuEventArgs : RoutedEventArgs
{
    public GridMenuType MenuType { get; set; }
    public GridMenuInfo MenuInfo { get; set; }
    public BarManagerActionCollection Customizations { get; } = new BarManagerActionCollection();
}
