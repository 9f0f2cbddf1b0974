// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid;

public class GridColumn : GridColumnBase
{
    public int GroupIndex { get; set; } = -1;
    public FilterPopupMode FilterPopupMode { get; set; }
    public bool IsGrouped => GroupIndex >= 0;
}
