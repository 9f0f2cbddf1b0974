/*
 * Drives the customer tab. It builds a list view controller with a per-user layout, feeds it from
 * an observable data source whose loader queries ICustomerService with the current filter, and
 * exposes the search and submit commands through SelectKundeViewModel. The filter sits in
 * _filterString and is read only when the data source refreshes, so RefreshDatasourceAsync stores
 * the search text before it reloads. SelectAndClose raises SubmitRequested, which the parent
 * controller turns into its Submit event.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant;
using CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectLieferant;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectKunde;

/// <summary>
/// This is the controller of the kunden choicelist
/// </summary>
public class SelectKundeController : WawiContentControllerBase<SelectKundeViewModel>, ISelectAnsprechpartnerController
{
    private readonly ICustomerService _customerService;
    private readonly ObservableDataSource<KundeViewModel> _kundenDataSource;
    private readonly IListViewController<KundeViewModel> listViewController;
    private string? _filterString;

    private static readonly ListViewLayoutKey TicketsystemKundenauswahl = new ListViewLayoutKey("Ticketsystem_KundenAuswahl","KundenSuche");


    public SelectKundeController(ICustomerService customerService)
    {
        _customerService = customerService;
        listViewController = ControllerBuilder.CreateControllerOfType<IListViewController<KundeViewModel>>();
        listViewController.LoadListLayoutForCurrentUser(TicketsystemKundenauswahl);
        // GetKunden is passed as a delegate, so each refresh reads whatever filter is current at
        // that moment.
        listViewController.DataSource = _kundenDataSource = new ObservableDataSource<KundeViewModel>(GetKunden);
        ViewModel = new SelectKundeViewModel(listViewController.ViewModel, new SearchCommand(this), new KeyUpOnTextBoxCommand(this), new SelectKundeAndCloseDialogCommand(this));
    }

    #region Event Handling

    internal event EventHandler<KundeViewModel>? SubmitRequested;

    public void SelectAndClose(KundeViewModel? parameter)
    {
        SubmitRequested?.Invoke(this, parameter);
    }

    #endregion

    /// <summary>
    /// Loads the list before base initialization, and resumes on the captured context. A search
    /// string set before this call already filters the first load.
    /// </summary>
    protected override async Task OnInitializeAsync()
    {
        await _kundenDataSource.RefreshDataAsync().ConfigureAwait(true);
        await base.OnInitializeAsync().ConfigureAwait(true);
    }

    /// <summary>
    /// Clears only the shown text and leaves _filterString as it is. ClearSearchTextInViewModel
    /// clears both.
    /// </summary>
    public void ClearSearchText()
    {
        ViewModel.SearchText = string.Empty;
    }

    private System.Collections.Generic.IEnumerable<KundeViewModel> GetKunden()
    {
        // A null or empty filter returns all customers. Any other text, including plain
        // whitespace, goes to GetByFilterString. Select wraps each model lazily, as the data
        // source enumerates it.
        if (!string.IsNullOrEmpty(_filterString))
        {
            return _customerService.GetByFilterString(_filterString).Select(x => new KundeViewModel(x));
        }

        return _customerService.GetAll().Select(x => new KundeViewModel(x));
    }

    #region Private Methods

    internal void SetSearchString(string? searchString)
    {
        ViewModel.SearchText = searchString;
        _filterString = searchString;
    }

    public void ClearSearchTextInViewModel()
    {
        SetSearchString(string.Empty);
    }

    public async Task RefreshDatasourceAsync(string? searchString)
    {
        SetSearchString(searchString);
        await _kundenDataSource.RefreshDataAsync().ConfigureAwait(true);
    }
    #endregion
}
