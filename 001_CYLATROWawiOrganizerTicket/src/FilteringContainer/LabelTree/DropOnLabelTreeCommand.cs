/*
 * Handles drops onto the label tree. If the dropped rows include tree nodes, labels are being
 * moved under a new parent; otherwise the rows are tickets and get the target label. A label move
 * asks the user to confirm through a yes/no message box. The new parent comes from the target
 * node, or for before/after drops from the target's parent, which is loaded through the label
 * service for the current user. Ticket drops either replace a ticket's labels or change them,
 * depending on the drag modifiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.TreeList;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.DragDrop;
using cylatroControlsBase;
using CYLATRO.Data.Contracts;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Account;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Label;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList;
using TransferObjects = CYLATRO.Data.Contracts.TransferObjects;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.LabelTree
{
	public class DropOnLabelTreeCommand : CommandBase<TreeListDropEventArgs>
	{
		private readonly LabelTreeController _controller;
		private readonly ILabelService _labelService;
		private readonly IUserAccountService _userAccountService;

		internal DropOnLabelTreeCommand(LabelTreeController controller, ILabelService labelService, IUserAccountService userAccountService)
		{
			_controller = controller;
			_labelService = labelService;
			_userAccountService = userAccountService;
		}

		public override void Execute(TreeListDropEventArgs parameter)
		{
			if (parameter.DraggedRows.Count == 0)
			{
				return;
			}

			// A single TreeListNode among the dragged rows is enough to treat the whole drop as a
			// label move.
			if (parameter.DraggedRows.OfType<TreeListNode>().Any())//Dragging Labels
			{
				DropLabel(parameter);
			}
			else//Dragging Tickets
			{
				DropTicket(parameter);
			}
		}

		private void DropLabel(TreeListDropEventArgs parameter)
		{
			// Only tree nodes whose content is a HierarchicalLabelViewModel take part, and all
			// other rows are ignored.
			var draggedLabels = parameter.DraggedRows.OfType<TreeListNode>().Select(treeListNode => treeListNode.Content).OfType<HierarchicalLabelViewModel>().ToList();
			var targetLabel = ((TreeListNodeBase)parameter.TargetNode)?.Content as HierarchicalLabelViewModel;

			if(targetLabel == null)
				return;

			string message;
			// Dropping between rows means the labels become siblings of the target, so the parent
			// needed is the target's parent, not the target itself.
			if (parameter.DropTargetType == DropTargetType.InsertRowsBefore || parameter.DropTargetType == DropTargetType.InsertRowsAfter)
			{
				// If every dragged label already has that parent, the drop changes nothing and
				// returns without asking.
				if (draggedLabels.All(x => x.ParentKey == targetLabel.ParentKey))
					return;

				// If the target is top level, a null target
				// moves the labels to the top level.
				var dragAndTargetLabelHaveSameParent = targetLabel.ParentKey == LabelKey.NoParent.Identifier;
				// A top-level target has no parent label, so null stands for moving the labels to
				// the top level.
				if (dragAndTargetLabelHaveSameParent)
				{
					targetLabel = null;
				}
				else
				{
					// The parent label is loaded with the current user's key and admin flag. If
					// none is returned, targetLabel becomes null, and the labels are moved to the
					// top level.
					var labelModel = _labelService.GetLabels(new List<LabelKey> { new LabelKey(targetLabel.ParentKey) }, _userAccountService.CurrentUser.BenutzerKey, _userAccountService.CurrentUser.UserIsAdmin).FirstOrDefault();
					targetLabel = labelModel is null ? null : new HierarchicalLabelViewModel(labelModel);
				}
			}

			if (targetLabel == null)
			{
				// The message lists the dragged labels' display texts, one per line, inserted into
				// the resource format string.
				message = string.Format(CYLATRO_Wawi_Organizer_Ticket
					.Tagbaum_DragAndDrop_TagsVerschieben_Abfrage_OhneVater, Environment.NewLine,
				string.Join(Environment.NewLine,
					draggedLabels.Select(labelViewModel => labelViewModel.DisplayText)));
			}
			else
			{
				message = string.Format(CYLATRO_Wawi_Organizer_Ticket.Tagbaum_DragAndDrop_TagsVerschieben_Abfrage_MitVater,
					targetLabel.DisplayText,
					Environment.NewLine,
					string.Join(Environment.NewLine, draggedLabels.Select(labelViewModel => labelViewModel.DisplayText)));
			}
				
			// Button2 makes No the default answer. Answering No marks the event handled and leaves
			// the labels where they are.
			if (cylatroMessageBox.Show(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
			{
				parameter.Handled = true;
				return;
			}

			_controller.ChangeParentOfLabels(targetLabel, draggedLabels);
		}

		private void DropTicket(TreeListDropEventArgs parameter)
		{
			var droppedTickets = parameter.DraggedRows.OfType<TransferObjects.Ticketsystem.TicketlisteEntity>().ToList();
			var targetLabel = ((TreeListNodeBase)parameter.TargetNode)?.Content as HierarchicalLabelViewModel;
			// The dragged rows are cleared and the event marked handled before any checks, so the
			// tree list does not insert the ticket rows itself, even when the method then returns
			// early.
			parameter.DraggedRows.Clear();
			parameter.Handled = true;

			if(targetLabel == null || droppedTickets.IsEmpty())
				return;

			// The modifier state at drop time decides between replacing the tickets' labels and
			// the controller's other label change.
			if (TicketListDragDropModifiers.UserWantsToReplaceLabels())
			{
				_controller.ReplaceLabelsOnTicket(droppedTickets, targetLabel);
			}
			else
			{
				_controller.ChangeTicketLabels(droppedTickets, targetLabel);
			}
		}
	}
}
