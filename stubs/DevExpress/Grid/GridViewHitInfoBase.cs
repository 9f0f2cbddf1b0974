// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid;

public abstract class GridViewHitInfoBase
{
    public int RowHandle { get; set; } = int.MinValue;
    public bool InRowCell { get; set; }
    public GridColumn Column { get; set; }
}
