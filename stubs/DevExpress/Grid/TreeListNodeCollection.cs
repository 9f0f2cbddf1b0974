// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Collections.ObjectModel;

namespace DevExpress.Xpf.Grid;

public class TreeListNodeCollection : Collection<TreeListNode>
{
}
