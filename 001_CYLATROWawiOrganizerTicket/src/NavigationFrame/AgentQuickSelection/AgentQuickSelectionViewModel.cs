/*
 * Holds the agent list view model passed in by the quick selection controller, so the view and the
 * confirm command read the same list and the same selection.
 */
using CYLATRO.Wawi.Contracts.ListView;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.AgentQuickSelection
{
    public class AgentQuickSelectionViewModel : WawiViewModelBase
    {
        public AgentQuickSelectionViewModel(IListViewModel<AssigneeViewModel> availableAgents)
        {
            AvailableAgents = availableAgents;
        }

        public IListViewModel<AssigneeViewModel> AvailableAgents { get; }
    }
}
