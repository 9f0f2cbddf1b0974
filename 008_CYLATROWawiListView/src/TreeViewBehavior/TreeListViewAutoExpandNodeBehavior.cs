/*
 * Keeps the first row of a TreeListView expanded, together with all of its ancestors. This is
 * triggered on each focused-row change and whenever a non-null IListViewModel data context
 * attaches. Both paths go through ExpandFirstNode, which queues ExpandNodeToRoot for row handle 0
 * via ExecuteAction.OnUIThread. The recursion expands parents before children, so the chain opens
 * from the root down.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.Native;
using DevExpress.Xpf.Grid.TreeList;
using CYLATRO.Framework.UI.WPF.Behaviors;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.ListView.Contracts;

namespace CYLATRO.Wawi.ListView.TreeViewBehavior;

public class TreeListViewAutoExpandNodeBehavior : BehaviorWithDataContextBase<TreeListView, IListViewModel>
{
    protected override void SubscribeForEvents(TreeListView control)
    {
        base.SubscribeForEvents(control);
        // Removing the handler before adding it keeps a repeated subscription from registering it
        // twice.
        control.FocusedRowHandleChanged -= AssociatedObjectOnFocusedRowHandleChanged;
        control.FocusedRowHandleChanged += AssociatedObjectOnFocusedRowHandleChanged;
    }

    protected override void UnsubscribeFromEvents(TreeListView control)
    {
        base.UnsubscribeFromEvents(control);
        control.FocusedRowHandleChanged -= AssociatedObjectOnFocusedRowHandleChanged;
    }

    private void AssociatedObjectOnFocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs focusedRowHandleChangedEventArgs)
    {
        ExpandFirstNode();
    }

    private void ExpandNodeToRoot(int rowHandleToExpand)
    {
        var node = AssociatedObject.GetNodeByRowHandle(rowHandleToExpand);
        // A handle with no node, for example in an empty tree, ends the walk without expanding
        // anything.
        if (node == null)
        {
            return;
        }

        // Ancestors first: for a child at depth two, the root opens, then its parent, then the
        // node itself.
        if (node.ParentNode != null)
        {
            ExpandNodeToRoot(node.ParentNode.RowHandle);
        }

        // Already expanded nodes are skipped, so repeated focus changes do not call
        // SetNodeExpanded again.
        if (!node.IsExpanded)
        {
            node.SetNodeExpanded(true);
        }
    }

    protected override void OnDataContextAttached(IListViewModel attachedContext)
    {
        if (attachedContext == null)
        {
            return;
        }

        ExpandFirstNode();
    }

    /// <summary>
    /// Nothing to undo on detach, since no state is kept.
    /// </summary>
    protected override void OnDataContextDetached(IListViewModel detachedContext)
    {
    }

    private void ExpandFirstNode()
    {
        ExecuteAction.OnUIThread(() =>
        {
            const int rowHandleOfFirstNode = 0;
            ExpandNodeToRoot(rowHandleOfFirstNode);
        });
    }
}
