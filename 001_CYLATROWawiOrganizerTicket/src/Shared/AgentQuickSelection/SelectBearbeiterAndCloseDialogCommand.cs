/*
 * Command taking an AssigneeViewModel and passing it to the controller, which raises Submit; the
 * dialog controller then stores that agent and confirms.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AgentQuickSelection
{
	public class SelectBearbeiterAndCloseDialogCommand : CommandBase<AssigneeViewModel>
	{
		private readonly AgentQuickSelectionController _controller;
		
		public SelectBearbeiterAndCloseDialogCommand(AgentQuickSelectionController controller)
		{
			_controller = controller;
		}

		public override void Execute(AssigneeViewModel parameter)
		{
			_controller.SelectBearbeiterAndCloseDialog(parameter);
		}
	}
}
