// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;
using DevExpress.Xpf.Grid.TreeList;

namespace DevExpress.Xpf.Grid;

/// <summary>
/// Unlike DevExpress, node lookups here always give null and ChangeNodeExpanded does nothing.
/// </summary>
public class TreeListView : GridDataViewBase
{
    public TreeListNodeCollection Nodes { get; } = new TreeListNodeCollection();

    public event TreeListShowingEditorEventHandler ShowingEditor;
    public event TreeListCellValidationEventHandler ValidateCell;

    public TreeListViewHitInfo CalcHitInfo(DependencyObject d) => new TreeListViewHitInfo();
    public void ChangeNodeExpanded(int rowHandle, bool expanded) { }
    public TreeListNode GetNodeByRowHandle(int rowHandle) => null;
    public TreeListNode GetNodeByContent(object content) => null;
    public TreeListNode GetNodeByCellValue(string fieldName, object value) => null;
    public IList<TreeListCell> GetSelectedCells() => new List<TreeListCell>();
}
