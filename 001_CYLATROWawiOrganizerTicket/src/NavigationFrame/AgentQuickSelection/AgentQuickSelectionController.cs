/*
 * Loads all agents from the agent service into a list controller and exposes that list's view
 * model so that one agent can be picked. The constructor fills the list before it wraps the list's
 * view model. PreselectAgent can then mark an entry by its numeric identifier.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.ListView;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.AgentQuickSelection
{
    public class
        AgentQuickSelectionController : WawiContentControllerBase<AgentQuickSelectionViewModel>
    {
        private readonly IListViewController<AssigneeViewModel> _agentsListViewController;
        private readonly IAgentService _agentService;

        public AgentQuickSelectionController(
            IListViewController<AssigneeViewModel> agentsListViewController, IAgentService agentService)
        {
            _agentsListViewController = agentsListViewController;
            _agentService = agentService;
            // The data source is set first, so the list view model passed on below already holds
            // the agents.
            FillData();
            ViewModel = new AgentQuickSelectionViewModel(
                agentsListViewController.ViewModel);
        }

        internal void PreselectAgent(int agentId)
        {
            // Each entry's Key is cast to TicketSystemKey, so an entry with another key type
            // throws here. The identifier is compared with the int through Equals.
            var agentToSelect = ViewModel.AvailableAgents.DataSource.FirstOrDefault(assigneeViewModel =>
                ((TicketSystemKey) assigneeViewModel.Key).Identifier.Equals(agentId));
            // An unknown id returns early and leaves the current selection unchanged.
            if (agentToSelect == null)
            {
                return;
            }

            _agentsListViewController.Select(agentToSelect);
        }

        private void FillData()
        {
            IEnumerable<AssigneeViewModel> agents =
                _agentService.GetAgents().Select(agent => new AssigneeViewModel(agent));
            _agentsListViewController.DataSource = new ObservableDataSource<AssigneeViewModel>(agents);
        }
    }
}
