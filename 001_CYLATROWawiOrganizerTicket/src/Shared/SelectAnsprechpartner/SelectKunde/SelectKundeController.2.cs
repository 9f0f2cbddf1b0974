/*
 * Drives a customer selection dialog with a list view that shows customers from ICustomerService,
 * filtered by a search string. The constructor wires a list view controller whose data source
 * calls GetCustomers on every refresh. GetCustomers reads _searchString, so a search must set that
 * field before refreshing. SelectAndClose raises SubmitRequested with the chosen customer for
 * whoever owns the dialog.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectKunde
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using CYLATRO.Data.Contracts.Keys;
	using CYLATRO.Mvvm.DataSource;
	using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
	using CYLATRO.Wawi.ListView.Contracts;
	using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;

	public class SelectKundeController : WawiContentControllerBase<SelectKundeViewModel>, ISelectAnsprechpartnerController
	{
		public static readonly ListViewLayoutKey TicketsystemKundenauswahl = new ListViewLayoutKey("Ticketsystem_KundenAuswahl", "Kundensuche");
		private readonly IListViewController<KundeViewModel> _kundenListViewController;
		private string _searchString;
		private readonly ICustomerService _customerService;

		public SelectKundeController(ICustomerService customerService)
		{
			_customerService = customerService;
			// The layout is loaded before the data source is assigned, and the view model is built
			// last because it needs the list controller's view model and this controller for its
			// commands.
			this._kundenListViewController = this.ControllerBuilder.CreateControllerOfType<IListViewController<KundeViewModel>>();
			this._kundenListViewController.LoadListLayoutForCurrentUser(TicketsystemKundenauswahl);
			this._kundenListViewController.DataSource = new ObservableDataSource<KundeViewModel>(this.GetCustomers);
			this.ViewModel = new SelectKundeViewModel(_kundenListViewController.ViewModel, new SearchCommand(this), new KeyUpOnTextBoxCommand(this), new SelectKundeAndCloseDialogCommand(this));
		}

		internal event EventHandler<KundeViewModel>? SubmitRequested;

		/// <summary>
		/// Clears only the displayed text; _searchString keeps its value, so the next refresh still
		/// filters by the previous search.
		/// </summary>
		internal void ClearSearchText()
		{
			ViewModel.SearchText = string.Empty;
		}

		internal IEnumerable<KundeViewModel> GetCustomers()
		{
			// A null, empty or whitespace-only search string, for example "  ", loads all
			// customers; anything else is passed to the filtered query as it stands.
			var customers = string.IsNullOrWhiteSpace(_searchString)
				? _customerService.GetAllCustomersForSelectionDialog()
				: _customerService.GetCustomersForSelectionDialog(_searchString);

			// Select is deferred, so new KundeViewModel objects are created each time the result
			// is enumerated.
			return customers.Select(x => new KundeViewModel(x));
		}

		internal void SelectAndClose(KundeViewModel parameter)
		{
			SubmitRequested?.Invoke(this, parameter);
		}

		/// <summary>
		/// Stores the search without refreshing; the list changes only on the next
		/// RefreshDataAsync.
		/// </summary>
		internal void SetSearchString(string searchString)
		{
			ViewModel.SearchText = searchString;
			_searchString = searchString;
		}

		protected override async Task OnInitializeAsync()
		{
			// The customer list is loaded before the base initialization runs.
			await _kundenListViewController.DataSource.RefreshDataAsync().ConfigureAwait(true);
			await base.OnInitializeAsync().ConfigureAwait(true);
		}

		public void ClearSearchTextInViewModel()
		{
			SetSearchString(string.Empty);
		}

		public async Task RefreshDatasourceAsync(string searchString)
		{
			// Both the view model text and _searchString are set before the refresh, because
			// GetCustomers reads the field during the refresh.
			ViewModel.SearchText = searchString;
			_searchString = searchString;
			await _kundenListViewController.DataSource.RefreshDataAsync().ConfigureAwait(true);
		}
	}
}
