/*
 * Gives the view the agent list and the command that submits a chosen agent. Both come from
 * AgentQuickSelectionController and are fixed at construction, since the properties have only
 * getters.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.AgentQuickSelection
{
    public class AgentQuickSelectionViewModel : WawiViewModelBase
    {
        public AgentQuickSelectionViewModel(
            IListViewModel<AssigneeViewModel> availableAgents,
            SelectBearbeiterAndCloseDialogCommand selectBearbeiterAndCloseDialogCommand)
        {
            AvailableAgents = availableAgents;
            SelectBearbeiterAndCloseDialogCommand = selectBearbeiterAndCloseDialogCommand;
        }

        public IListViewModel<AssigneeViewModel> AvailableAgents { get; }

        public SelectBearbeiterAndCloseDialogCommand SelectBearbeiterAndCloseDialogCommand { get; }
    }
}
