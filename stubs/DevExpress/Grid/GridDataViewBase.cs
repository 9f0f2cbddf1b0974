// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid;

public abstract class GridDataViewBase : DataViewBase
{
    public GridControl Grid => DataControl as GridControl;

    public IList<object> GetSelectedRows() => new List<object>();
}
