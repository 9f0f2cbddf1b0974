// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid.Native;

public static class TreeListNodeExtensions
{
    public static void SetNodeExpanded(this TreeListNode node, bool expanded) => node.IsExpanded = expanded;
}
