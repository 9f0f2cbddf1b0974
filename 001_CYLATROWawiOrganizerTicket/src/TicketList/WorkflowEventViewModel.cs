/*
 * Read-only pair of a workflow event key and its display name, used as an item of the ticket
 * list's workflow data source.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList
{
	public class WorkflowEventViewModel : WawiViewModelBase
	{
		public WorkflowEventViewModel(WorkflowEventKey id, string displayName)
		{
			Id = id;
			DisplayName = displayName;
		}

		public WorkflowEventKey Id { get; }
		public string DisplayName { get; }
	}
}
