/*
 * View model for the agent picker that exposes the list view model of available agents and the
 * command that submits the chosen agent; AgentQuickSelectionController sets both once at
 * construction.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AgentQuickSelection
{
	public class AgentQuickSelectionViewModel : WawiViewModelBase
	{
		public AgentQuickSelectionViewModel(IListViewModel<AssigneeViewModel> availableAgents, 
		                                    SelectBearbeiterAndCloseDialogCommand selectBearbeiterAndCloseDialogCommand)
		{
			AvailableAgents = availableAgents;
			SelectBearbeiterAndCloseDialogCommand = selectBearbeiterAndCloseDialogCommand;
		}
		
		public IListViewModel<AssigneeViewModel> AvailableAgents { get; }
		public SelectBearbeiterAndCloseDialogCommand SelectBearbeiterAndCloseDialogCommand { get; }
	}
}
