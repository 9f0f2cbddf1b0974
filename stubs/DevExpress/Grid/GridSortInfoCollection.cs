// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Collections.ObjectModel;

namespace DevExpress.Xpf.Grid;

public class GridSortInfoCollection : ObservableCollection<GridSortInfo>
{
    public void BeginUpdate() { }
    public void EndUpdate() { }
    public void ClearSorting() => Clear();
}
