/*
 * Content controller for a picker that lists the agents of the connected mandant and reports the
 * chosen one through the Submit event. The constructor builds a list view controller fed by
 * GetAgents and pairs its view model with a command that calls back into
 * SelectBearbeiterAndCloseDialog. PreselectAgent has to be called before OnInitializeAsync,
 * because initialization loads the list once and then selects the stored key.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Mvvm.DataSource;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AgentQuickSelection
{
	public class AgentQuickSelectionController : WawiContentControllerBase<AgentQuickSelectionViewModel>
	{
		private readonly IUserAccountService _userAccountService;
		private readonly IListViewController<AssigneeViewModel> _agentsListViewController;

		/// <summary>
		/// Stays null unless PreselectAgent received a non-null key.
		/// </summary>
		private BenutzerKey _agentToPreselect;

		public AgentQuickSelectionController(IUserAccountService userAccountService)
		{
			_userAccountService = userAccountService;
			
			_agentsListViewController = ControllerBuilder.CreateControllerOfType<IListViewController<AssigneeViewModel>>();
			// GetAgents is handed over as a delegate and is not called here; agents are read when
			// the data source refreshes.
			_agentsListViewController.DataSource = new ObservableDataSource<AssigneeViewModel>(GetAgents);

			ViewModel = new AgentQuickSelectionViewModel(_agentsListViewController.ViewModel, new SelectBearbeiterAndCloseDialogCommand(this));
		}

		public event EventHandler<AssigneeViewModel> Submit;
		
		private System.Collections.Generic.IEnumerable<AssigneeViewModel> GetAgents()
		{
			return AgentService.GetAgents(_userAccountService.ConnectedMandantKey).Select(agent => new AssigneeViewModel(agent));
		}

		protected override async Task OnInitializeAsync()
		{
			await base.OnInitializeAsync().ConfigureAwait(true);

			await _agentsListViewController.InitializeAsync().ConfigureAwait(true);
			await _agentsListViewController.DataSource.RefreshDataAsync().ConfigureAwait(true);

			// Runs after the refresh so the data source holds the loaded agents; the first agent
			// whose key equals the stored key is selected, and no match leaves the selection
			// untouched.
			var agentToSelect = _agentsListViewController.DataSource.FirstOrDefault(assigneeViewModel => assigneeViewModel.Key.Equals(_agentToPreselect));

			if (agentToSelect != null)
			{
				_agentsListViewController.Select(agentToSelect);
			}
		}

		internal void PreselectAgent(BenutzerKey agentKey)
		{
			// A null key is ignored, so an earlier preselection is kept.
			if (agentKey == null)
			{
				return;
			}
			
			_agentToPreselect = agentKey;
		}

		internal void SelectBearbeiterAndCloseDialog(AssigneeViewModel selectedBearbeiter)
		{
			OnSubmit(selectedBearbeiter);
		}
		
		private void OnSubmit(AssigneeViewModel selectedBearbeiter)
		{
			Submit?.Invoke(this, selectedBearbeiter);
		}
	}
}
