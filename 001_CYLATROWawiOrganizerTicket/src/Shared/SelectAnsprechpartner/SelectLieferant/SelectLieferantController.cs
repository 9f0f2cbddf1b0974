/*
 * Drives the supplier tab. It builds a list view controller with a per-user layout, feeds it from
 * an observable data source whose loader queries LieferantenService with the current filter, and
 * exposes the search and submit commands through SelectLieferantViewModel. The filter sits in
 * _filterString and is read only when the data source refreshes, so RefreshDatasourceAsync stores
 * the search text first and then reloads. SelectAndClose raises SubmitRequested, which the parent
 * controller forwards as its Submit event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectLieferant;

/// <summary>
/// This is the controller of the lieferant choicelist
/// </summary>
public class SelectLieferantController : WawiContentControllerBase<SelectLieferantViewModel>, ISelectAnsprechpartnerController
{
    private readonly ObservableDataSource<LieferantViewModel> _lieferantenDataSource;
    private readonly IListViewController<LieferantViewModel> listViewController;

    private static readonly ListViewLayoutKey TicketsystemLieferantenauswahl = new ListViewLayoutKey("Ticketsystem_LieferantenAuswahl","Lieferantensuche");
    private string? _filterString;

    public SelectLieferantController()
    {
        listViewController = ControllerBuilder.CreateControllerOfType<IListViewController<LieferantViewModel>>();
        listViewController.LoadListLayoutForCurrentUser(TicketsystemLieferantenauswahl);
        // GetLieferanten is handed over as a delegate, so the filter is read at refresh time, not
        // here.
        listViewController.DataSource = _lieferantenDataSource = new ObservableDataSource<LieferantViewModel>(GetLieferanten);
        ViewModel = new SelectLieferantViewModel(listViewController.ViewModel, new SearchCommand(this), new KeyUpOnTextBoxCommand(this), new SelectLieferantAndCloseDialogCommand(this));
    }

    #region Event Handling

    internal event EventHandler<LieferantViewModel>? SubmitRequested;

    #endregion

    public void SelectAndClose(LieferantViewModel? parameter)
    {
        SubmitRequested?.Invoke(this, parameter);
    }

    /// <summary>
    /// Clears only the shown text and leaves _filterString set. ClearSearchTextInViewModel clears
    /// both.
    /// </summary>
    public void ClearSearchText()
    {
        ViewModel.SearchText = string.Empty;
    }

    /// <summary>
    /// Loads the list before base initialization. A search string set beforehand already filters
    /// this first load.
    /// </summary>
    protected override async Task OnInitializeAsync()
    {
        await _lieferantenDataSource.RefreshDataAsync().ConfigureAwait(true);
        await base.OnInitializeAsync().ConfigureAwait(true);
    }

    #region Private Methods

    /// <summary>
    /// Gets the collection of suppliers from the data provider
    /// </summary>
    private IEnumerable<LieferantViewModel> GetLieferanten()
    {
        // A null or empty filter loads all suppliers. Other text, even whitespace, is passed to
        // GetByFilterString, and the rows are wrapped lazily during enumeration.
        if (!string.IsNullOrEmpty(_filterString))
        {
            return LieferantenService.GetByFilterString(_filterString).Select(x => new LieferantViewModel(x));
        }

        return LieferantenService.GetAll().Select(x => new LieferantViewModel(x));
    }

    #endregion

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
        await _lieferantenDataSource.RefreshDataAsync().ConfigureAwait(true);
    }
}
