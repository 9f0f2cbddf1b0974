/*
 * Hosts the filter management content controller inside a dialog with a header title, a save
 * command and a close command. Almost every call is forwarded to the wrapped
 * FilterVerwaltungController: the owner hands it the filter to edit and the data sources for the
 * choice lists, and the dialog's initialize, closing and save-validation hooks run the matching
 * controller methods. The same controller instance is given to the base class and kept in a field,
 * so both act on the same content.
 */
using CYLATRO.Data.DataGateway.Contracts.Benutzer;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Mvvm.Runtime;
using CYLATRO.Wawi.Contracts.Account;
using CYLATRO.Wawi.Contracts.ListView;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.View.AnchorPoints;
using CYLATRO.Wawi.Organizer.Ticket.Core;

namespace CYLATRO.Wawi.Organizer.Ticket.FilterVerwaltung
{
	public sealed class FilterVerwaltungDialogController : DialogController<FilterVerwaltungController>
	{
		private readonly FilterVerwaltungController _controller;
		private readonly IUserAccountService _userAccountService;
		private readonly IBenutzerSuchfilterDataGateway _benutzerSuchfilterDataGateway;

		public FilterVerwaltungDialogController(FilterVerwaltungController contentController, IUserAccountService userAccountService, IBenutzerSuchfilterDataGateway benutzerSuchfilterDataGateway) : base(contentController)
		{
			_controller = contentController;
			_userAccountService = userAccountService;
			_benutzerSuchfilterDataGateway = benutzerSuchfilterDataGateway;
			// The header text comes from the module's resource class, so it follows the current UI
			// language.
			HeaderInformation.Title = CYLATRO_Wawi_Organizer_Ticket.Filterverwaltung_Dialog_Header;
			// The save command gets EnsureValidation as a delegate, so its check is made through
			// the content controller each time the command asks.
			DialogCommands.Add(DialogCommandViewModel.SaveCommand(null, EnsureValidation));
			DialogCommands.Add(DialogCommandViewModel.CloseCommand());
		}

		protected override void OnInitialize()
		{
			// The content controller is set up before the base dialog finishes its own
			// initialization.
			_controller.Initialize();
			base.OnInitialize();
		}

		private bool EnsureValidation()
		{
			// The result is the content controller's verdict, unchanged.
			return _controller.EnsureValidation();
		}

		internal void SetItemToEdit(FilterViewModel itemToEdit)
		{
			// The filter passed in is handed straight to the content controller, which builds the
			// edit view model from it.
			_controller.InstantiateViewModel(itemToEdit);
		}

		protected override void OnClosing()
		{
			// The content controller closes first, then the base dialog runs its own closing
			// logic.
			_controller.Close();
			base.OnClosing();
		}

		internal void SetDatasources(ObservableDataSource<AssigneeViewModel> availableAssigneesDatasource, ObservableDataSource<Organizer.Ticket.NavBarGroup.HierarchicalLabelViewModel> availableLabelsDatasource, ObservableDataSource<ChangeDateRangeViewModel> availableChangeDateRangesDatasource, IListViewController<CreateTicketDialog.TicketPriorityViewModel> availablePrioritiesListViewController, ObservableDataSource<ReminderDateRangeViewModel> availableReminderDateRangesDatasource, IListViewController<Shared.TicketStatusViewModel> availableStatusesListViewController, ObservableDataSource<TicketReadViewModel> ticketReadItemsDatasource)
		{
			// All seven sources are passed on in the same order, unchanged. The dialog keeps no
			// reference to any of them.
			_controller.SetDatasources(availableAssigneesDatasource, availableLabelsDatasource, availableChangeDateRangesDatasource, availablePrioritiesListViewController, availableReminderDateRangesDatasource, availableStatusesListViewController, ticketReadItemsDatasource);
		}
	}
}
