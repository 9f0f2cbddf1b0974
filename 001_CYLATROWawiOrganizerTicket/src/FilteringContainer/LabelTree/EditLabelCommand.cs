/*
 * Command that opens the label tree controller's editor for the first label in the list it is
 * given. It is disabled for an empty or null list and when the first label is the default label.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Label;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;
using DevExpress.Xpf.Grid;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.LabelTree
{

	public class EditLabelCommand : CommandBase<IList<HierarchicalLabelViewModel>>
	{
		private readonly LabelTreeController _controller;

		internal EditLabelCommand(LabelTreeController controller)
		{
			_controller = controller;
		}

		public override bool CanExecute([CanBeNull] IList<HierarchicalLabelViewModel> parameter)
		{
			// A null parameter becomes an empty array, so CanExecute returns false instead of
			// throwing.
			HierarchicalLabelViewModel[] localParam = parameter as HierarchicalLabelViewModel[] ?? parameter?.ToArray() ?? new HierarchicalLabelViewModel[0];

			// Only the first label is checked, matching Execute, which edits only that label.
			return localParam.Any() && localParam.First().Key != LabelKey.Default;
		}

		public override void Execute(IList<HierarchicalLabelViewModel> parameter)
		{
			// First throws on an empty list, so this call relies on CanExecute having returned
			// true.
			_controller.EditLabel(parameter.First());
		}
	}
}
