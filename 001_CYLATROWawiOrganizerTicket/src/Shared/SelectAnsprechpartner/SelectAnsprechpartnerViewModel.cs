using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectLieferant;
using CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectKunde;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner;

/// <summary>
/// The ViewModel of the action view.
/// </summary>
public class SelectAnsprechpartnerViewModel : WawiViewModelBase
{
    /// <summary>
    /// 0 selects the customer tab and 1 the supplier tab, as read by the dialog controller.
    /// </summary>
    private int _currentlySelectedTabIndex;
    public SelectAnsprechpartnerViewModel(SelectKundeViewModel selectKundeViewModel,
        SelectLieferantViewModel selectLieferantViewModel)
    {
        SelectKundeViewModel = selectKundeViewModel;
        SelectLieferantViewModel = selectLieferantViewModel;
    }

    /// <summary>
    /// Gets the current view model for the kundenListView.
    /// </summary>
    /// <value>The current view model for the kundenListView.</value>
    public SelectKundeViewModel SelectKundeViewModel { get; }

    /// <summary>
    /// Gets the current view model for the lieferantenListView.
    /// </summary>
    /// <value>The current view model for the lieferantenListView.</value>
    public SelectLieferantViewModel SelectLieferantViewModel { get; }

    /// <summary>
    /// Bound to the view's tab control; SetField raises change notification only when the value
    /// changes.
    /// </summary>
    public int CurrentlySelectedTabIndex
    {
        get => _currentlySelectedTabIndex;

        set => SetField(ref _currentlySelectedTabIndex, value);
    }
}
