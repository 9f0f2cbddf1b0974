/*
 * Toggles a tree list node's expansion when its row is double-clicked. The handler is attached to
 * the view's RowDoubleClick event on subscribe and detached on unsubscribe. On a double click it
 * flattens the whole node tree, finds the node whose row handle matches the hit row, and flips
 * that node's expanded state only if it has children.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.Style.Behaviors;

namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.TreeListView
{
    /// <summary>
    /// Behavior to expand a node in a tree list view by double clicking on the row.
    /// </summary>
    public class ExpandTreeListNodeOnDoubleClickBehaviour : BehaviorBase<DevExpress.Xpf.Grid.TreeListView>
    {
        protected override void SubscribeForEvents(DevExpress.Xpf.Grid.TreeListView control)
        {
            control.RowDoubleClick += ExpandCollapseOnDoubleClick;
            base.SubscribeForEvents(control);
        }

        protected override void UnsubscribeFromEvents(DevExpress.Xpf.Grid.TreeListView control)
        {
            control.RowDoubleClick -= ExpandCollapseOnDoubleClick;
            base.UnsubscribeFromEvents(control);
        }

        private void ExpandCollapseOnDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            // Every level is searched, not just the top-level nodes, so nested rows are found too.
            // If no node has the hit row handle, the handler returns without doing anything.
            var clickedTreeListNode = GetAllNodes(new List<TreeListNode>(AssociatedObject.Nodes))
                          .FirstOrDefault(treeListNode => treeListNode.RowHandle == e.HitInfo.RowHandle);
            if (clickedTreeListNode is null)
            {
                return;
            }

            // Leaf nodes are left alone. ChangeNodeExpanded receives the inverse of IsExpanded, so
            // each double click switches between expanded and collapsed.
            if (clickedTreeListNode.Nodes.Any())
            {
                AssociatedObject.ChangeNodeExpanded(e.HitInfo.RowHandle, !clickedTreeListNode.IsExpanded);
            }
        }

        /// <summary>
        /// Flattens the tree level by level. The given level is added first and then, recursively,
        /// all children of that level, so parents come before their descendants. Recursion stops at
        /// a level with no children, and an empty input returns an empty list.
        /// </summary>
        private List<TreeListNode> GetAllNodes(List<TreeListNode> nodes)
        {
            var result = new List<TreeListNode>();
            result.AddRange(nodes);
            var allCurrentLevelNodes = nodes.SelectMany(treeListNode => treeListNode.Nodes).ToList();
            if (allCurrentLevelNodes.Any())
            {
                result.AddRange(GetAllNodes(allCurrentLevelNodes));
            }

            return result;
        }
    }
}
