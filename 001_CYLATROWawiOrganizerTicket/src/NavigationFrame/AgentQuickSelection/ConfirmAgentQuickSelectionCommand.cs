/*
 * Confirms the agent quick selection. It is enabled only while a single agent is selected, closes
 * the content controller when run and exposes the chosen assignee to the caller.
 */
using DevExpress.Xpf.Core.DataSources;
using CYLATRO.Mvvm.Command;
using Resources = CYLATRO.Wawi.Organizer.Ticket.Core.CYLATRO_Wawi_Organizer_Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.AgentQuickSelection
{
    public class ConfirmAgentQuickSelectionCommand : CommandBase
    {
        private readonly AgentQuickSelectionController _dialogContentController;

        public ConfirmAgentQuickSelectionCommand(AgentQuickSelectionController dialogContentController)
        {
            _dialogContentController = dialogContentController;
        }

        public override bool CanExecute(object parameter)
        {
            var availableAgents = _dialogContentController.ViewModel.AvailableAgents;
            // Both checks count: a selection count of 1 with a null SelectedItem still disables
            // the command.
            return availableAgents.SelectedItems.Count == 1 && availableAgents.SelectedItem != null;
        }

        public override void Execute(object parameter)
        {
            _dialogContentController.Close();
        }

        /// <summary>
        /// The value is read live from the list, so it reflects the selection at the time it is
        /// accessed.
        /// </summary>
        public AssigneeViewModel SelectedAssignee => _dialogContentController.ViewModel.AvailableAgents.SelectedItem;
    }
}
