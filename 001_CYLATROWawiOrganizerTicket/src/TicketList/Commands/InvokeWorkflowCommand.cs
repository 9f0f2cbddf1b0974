/*
 * Runs a workflow event on the TicketListController's selected items, enabled only for a non-null
 * event when the controller reports all selected items outside the paper bin.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands
{
	public class InvokeWorkflowCommand : CommandBase<WorkflowEventViewModel>
	{
		private readonly TicketListController _controller;

		internal InvokeWorkflowCommand(TicketListController controller)
		{
			_controller = controller;
		}

		public override void Execute(WorkflowEventViewModel parameter)
		{
			_controller.InvokeWorkflowOnSelectedItems(parameter);
		}

		public override bool CanExecute(WorkflowEventViewModel parameter)
		{
			return base.CanExecute(parameter) && parameter != null && _controller.AreAllSelectedItemsNotInPaperbin();
		}
	}
}
