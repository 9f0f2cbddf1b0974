/*
 * Expands the focused node of a TreeListView and each of its ancestors whenever the grid's current
 * item changes. The handler is hung on the view's DataControl, so it is attached only if
 * DataControl is set at subscription time. ExpandCurrentNode reads FocusedRowHandle inside an
 * ExecuteAction.OnUIThread call. ExpandNodeToRoot then recurses up through the parents, expanding
 * the root first.
 */
using CYLATRO.Framework.UI.WPF.Behaviors;
using CYLATRO.Shared.Threading;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using TreeListViewHelper = DevExpress.Xpf.Grid.Native.TreeListNodeExtensions;

namespace CYLATRO.Wawi.ListView.TreeViewBehavior;

/// <summary>
/// Expand selected or current node in tree view (incl. all nodes to root)
/// </summary>
internal class TreeListViewAutoExpandSelectedNodeBehavior : BehaviorBase<TreeListView>
{
    protected override void SubscribeForEvents(TreeListView control)
    {
        base.SubscribeForEvents(control);
        // With no DataControl at subscription time, no handler is attached and the behavior stays
        // inactive until the next subscription.
        if (control.DataControl != null)
        {
            control.DataControl.CurrentItemChanged -= AssociatedObjectOnCurrentItemChanged;
            control.DataControl.CurrentItemChanged += AssociatedObjectOnCurrentItemChanged;
        }
    }

    protected override void UnsubscribeFromEvents(TreeListView control)
    {
        base.UnsubscribeFromEvents(control);
        if (control.DataControl != null)
        {
            control.DataControl.CurrentItemChanged -= AssociatedObjectOnCurrentItemChanged;
        }
    }

    private void AssociatedObjectOnCurrentItemChanged(object sender, CurrentItemChangedEventArgs currentItemChangedEventArgs)
    {
        ExpandCurrentNode();
    }

    private void ExpandCurrentNode()
    {
        ExecuteAction.OnUIThread(() =>
        {
            // Read inside the UI-thread action, so it is the row that is focused when the action
            // runs.
            var rowHandleOfCurrentNode = AssociatedObject.FocusedRowHandle;
            ExpandNodeToRoot(rowHandleOfCurrentNode);
        });
    }

    private void ExpandNodeToRoot(int rowHandleToExpand)
    {
        var node = AssociatedObject.GetNodeByRowHandle(rowHandleToExpand);
        if (node == null)
        {
            return;
        }

        if (node.ParentNode != null)
        {
            ExpandNodeToRoot(node.ParentNode.RowHandle);
        }

        // Unlike the first-node behavior, IsExpanded is set without checking, including on nodes
        // that are already expanded.
        node.IsExpanded = true;
    }
}
