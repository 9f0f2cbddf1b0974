/*
 * Toggles a tree-list node open or closed when its row is double-clicked. The handler is attached
 * and detached along with the associated view. On each double-click it flattens the whole node
 * tree and finds the node whose row handle matches the hit row. It flips that node's expansion
 * only if the node has children, so double-clicking a leaf row does nothing.
 */
using DevExpress.Xpf.Grid;
using CYLATRO.Framework.UI.WPF.Behaviors;
using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Behaviors.TreeListView;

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
		var doubleClickedNode = GetAllNodes(new List<TreeListNode>(AssociatedObject.Nodes)).FirstOrDefault(treeListNode => treeListNode.RowHandle == e.HitInfo.RowHandle);

		if (doubleClickedNode == null)
		{
			return;
		}

		if (doubleClickedNode.Nodes.Any())
		{
			AssociatedObject.ChangeNodeExpanded(e.HitInfo.RowHandle, !doubleClickedNode.IsExpanded);
		}
	}

	/// <summary>
	/// Flattens level by level: each level is added, then all its children are recursed together.
	/// For example, roots A and B with child A1 yield A, B, A1.
	/// </summary>
	private List<TreeListNode> GetAllNodes(List<TreeListNode> nodes)
	{
		List<TreeListNode> resultNodes = new List<TreeListNode>();

		resultNodes.AddRange(nodes);

		List<TreeListNode> subNodes = nodes.SelectMany(treeListNode => treeListNode.Nodes).ToList();

		if (subNodes.Any())
		{
			resultNodes.AddRange(GetAllNodes(subNodes));
		}

		return resultNodes;
	}
}
