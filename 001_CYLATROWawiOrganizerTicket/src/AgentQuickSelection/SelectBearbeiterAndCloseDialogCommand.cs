/*
 * Passes the AssigneeViewModel given as the command parameter to SelectBearbeiterAndCloseDialog,
 * which raises Submit so the surrounding dialog can store the agent and close.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.AgentQuickSelection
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
