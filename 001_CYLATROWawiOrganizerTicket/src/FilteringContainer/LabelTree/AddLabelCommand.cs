/*
 * Two commands that ask the label tree controller to create a new label. If exactly one label is
 * selected, it becomes the parent. With no selection or several selected labels, null is passed.
 * The context-menu variant is disabled while the default label is among the selected labels.
 */
using System.Linq;
using DevExpress.Xpf.Grid.DragDrop;
using CYLATRO.Data.Contracts;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Label;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;
using System.Windows.Forms;
using JetBrains.Annotations;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Account;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList;
using TransferObjects = CYLATRO.Data.Contracts.TransferObjects;
using CYLATRO.Wawi.Organizer.Ticket.Core;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.LabelTree
{
	public class AddLabelCommand : CommandBase
	{
		private readonly LabelTreeController _controller;

		internal AddLabelCommand(LabelTreeController controller)
		{
			_controller = controller;
		}

		public override void Execute(object parameter)
		{
			// For example, with two labels selected the result is null rather than either of them.
			var selectedLabel = _controller.ViewModel.SelectedLabels.Count == 1 ? _controller.ViewModel.SelectedLabels[0] : null;
			_controller.CreateLabel(selectedLabel);
		}
	}

	public class AddLabelFromContextMenuCommand : CommandBase
	{
		private readonly LabelTreeController _controller;

		internal AddLabelFromContextMenuCommand(LabelTreeController controller)
		{
			_controller = controller;
		}

		public override void Execute(object parameter)
		{
			var selectedLabel = _controller.ViewModel.SelectedLabels.Count == 1 ? _controller.ViewModel.SelectedLabels[0] : null;
			_controller.CreateLabel(selectedLabel);
		}

		public override bool CanExecute(object parameter)
		{
			// With an empty selection, All returns true, so the command stays enabled.
			return _controller.ViewModel.SelectedLabels.All(x => x.Key != LabelKey.Default);
		}
	}
}
