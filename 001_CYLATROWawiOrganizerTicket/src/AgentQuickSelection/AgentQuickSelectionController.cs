/*
 * Loads the agents of the connected mandant into a list, lets the user pick one and raises Submit
 * with the chosen entry. The list's data source calls GetAgents whenever it refreshes.
 * OnInitializeAsync initializes the list, loads the data, then selects the agent stored by
 * PreselectAgent if that agent is among the loaded entries. PreselectAgent therefore has to run
 * before initialization to have any effect. The view model's command routes a chosen row through
 * SelectBearbeiterAndCloseDialog to Submit.
 */
using System.Linq;
using System.Threading.Tasks;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using System;

namespace CYLATRO.Wawi.Organizer.Ticket.AgentQuickSelection
{
    public class AgentQuickSelectionController : WawiContentControllerBase<AgentQuickSelectionViewModel>, IContentController<AgentQuickSelectionViewModel>
    {
        private readonly IUserAccountService _userAccountService;
        private readonly IListViewController<AssigneeViewModel> _agentsListViewController;
        /// <summary>
        /// Set only by PreselectAgent and read once, after the data source has been refreshed in
        /// OnInitializeAsync.
        /// </summary>
        private BenutzerKey _agentToPreselect;

        public AgentQuickSelectionController(IUserAccountService userAccountService)
        {
            _userAccountService = userAccountService;

            _agentsListViewController = ControllerBuilder.CreateControllerOfType<IListViewController<AssigneeViewModel>>();
            // The data source holds a delegate rather than a list, so agents are queried on each
            // refresh, not here at construction.
            _agentsListViewController.DataSource = new ObservableDataSource<AssigneeViewModel>(GetAgents);
            ViewModel = new AgentQuickSelectionViewModel(_agentsListViewController.ViewModel, new SelectBearbeiterAndCloseDialogCommand(this));
        }

        public event EventHandler<AssigneeViewModel> Submit;

        private System.Collections.Generic.IEnumerable<AssigneeViewModel> GetAgents()
        {
            return AgentService.GetAgents(_userAccountService.ConnectedMandantKey).Select(agent =>
            {
                return new AssigneeViewModel(agent);
            });
        }

        protected override async Task OnInitializeAsync()
        {
            await base.OnInitializeAsync().ConfigureAwait(true);

            await _agentsListViewController.InitializeAsync().ConfigureAwait(true);

            // The lookup below searches the loaded entries, so the refresh has to come first.
            await _agentsListViewController.DataSource.RefreshDataAsync().ConfigureAwait(true);


            var preselectedAgent = _agentsListViewController.DataSource.FirstOrDefault<AssigneeViewModel>(assigneeViewModel => assigneeViewModel.Key.Equals(_agentToPreselect));
            // If the key is not among the loaded agents, nothing is selected and no error is
            // raised.
            if (preselectedAgent != null)
            {
                _agentsListViewController.Select(preselectedAgent);
            }
        }

        internal void PreselectAgent(BenutzerKey agentKey)
        {
            // A null key keeps any earlier preselection instead of clearing it.
            if (agentKey is null)
            {
                return;
            }

            _agentToPreselect = agentKey;
        }

        private void OnSubmit(AssigneeViewModel selectedBearbeiter)
            => Submit?.Invoke(this, selectedBearbeiter);

        internal void SelectBearbeiterAndCloseDialog(AssigneeViewModel selectedBearbeiter)
        {
            OnSubmit(selectedBearbeiter);
        }
    }
}
