// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.Data.TreeList;

namespace DevExpress.Xpf.Grid;

public class TreeListNode : TreeListNodeBase
{
    public TreeListNodeCollection Nodes { get; } = new TreeListNodeCollection();
    public TreeListNode ParentNode { get; set; }
    public int RowHandle { get; set; }
    public bool IsExpanded { get; set; }
}
