/*
 * Holds what the ticket list view binds to: the ticket list, two command sets, data sources for
 * workflows and statuses, and the status and actions child view models, all passed in through the
 * constructor and exposed read-only. The remaining state (status bar visibility, the paperbin view
 * flag, the multi-reply flag and the loading flag) is stored through the base SetField. The
 * workflow context menu entry's caption and enabled state are derived from whether the workflow
 * data source has any items.
 */
using System.Linq;
using System.Reactive.Subjects;
using System.Windows;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListActions;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListStatus;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList
{
	public sealed class TicketListViewModel : WawiViewModelBase
	{
		/// <summary>
		/// Internal, so only code in this assembly builds it; arguments are stored as given, with
		/// no null checks.
		/// </summary>
		internal TicketListViewModel(IListViewModel<TicketlisteEntity> ticketHeaderListViewModel, TicketListCommands ticketListCommands, TicketListContextMenuCommands contextMenuCommands, ObservableDataSource<WorkflowEventViewModel> workflowsDataSource, ObservableDataSource<StatusViewModel> statusesDataSource, TicketListStatusViewModel ticketListStatusViewModel, TicketListActionsViewModel ticketListActionsViewModel)
		{
			TicketHeaderListViewModel = ticketHeaderListViewModel;
			ContextMenuCommands = contextMenuCommands;
			TicketListCommands = ticketListCommands;
			WorkflowsDataSource = workflowsDataSource;
			TicketListStatusViewModel = ticketListStatusViewModel;
			TicketListActionsViewModel = ticketListActionsViewModel;
			StatusesDataSource = statusesDataSource;
		}

		public TicketListCommands TicketListCommands
		{
			get;
		}
		public IListViewModel<TicketlisteEntity> TicketHeaderListViewModel
		{
			get;
		}
		public TicketListContextMenuCommands ContextMenuCommands
		{
			get;
		}

		public ObservableDataSource<WorkflowEventViewModel> WorkflowsDataSource
		{
			get;
		}
		public ObservableDataSource<StatusViewModel> StatusesDataSource
		{
			get;
		}

		public TicketListStatusViewModel TicketListStatusViewModel { get; }
		public TicketListActionsViewModel TicketListActionsViewModel { get; }


		private Visibility _statusBarVisibility;
		public Visibility StatusBarVisibility
		{
			get => _statusBarVisibility;
			set => SetField(ref _statusBarVisibility, value);
		}

		/// <summary>
		/// Both values are recomputed on each read by enumerating the data source, and this class
		/// raises no change notification for them when the source changes.
		/// </summary>
		public string InvokeWorkflowsTopLevelEntryGruppe => WorkflowsDataSource.Any() ? Properties.Resources.Ticketliste_Kontextmenue_WorkflowsVorhanden : Properties.Resources.Ticketliste_Kontextmenue_KeineWorkflowsVorhanden;
		public bool InvokeWorkflowsTopLevelEntryEnabled => WorkflowsDataSource.Any();

		private bool _isPaperbinViewActive;
		public bool IsPaperbinViewActive
		{
			get => _isPaperbinViewActive;
			// Views may read this flag, but only code in this assembly can change it; the same
			// holds for AllowRespondToMultiple.
			internal set => SetField(ref _isPaperbinViewActive, value);
		}

		private bool _allowRespondToMultiple;
		public bool AllowRespondToMultiple
		{
			get => _allowRespondToMultiple;
			internal set => SetField(ref _allowRespondToMultiple, value);
		}

		private bool _isTicketsLoading;
		public bool IsTicketsLoading
		{
			get => _isTicketsLoading;
			set => SetField(ref _isTicketsLoading, value);
		}
	}
}
