using System;
using System.Threading.Tasks;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectLieferant;
using CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectKunde;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner;

/// <summary>
/// This controller class has all necessary functions implemented to manage the view.<br/>
/// </summary>
public class SelectAnsprechpartnerController : WawiContentControllerBase<SelectAnsprechpartnerViewModel>
{
    #region Event Handling

    /// <summary>
    /// Occurs when the user submits the current view.
    /// </summary>
    /// <remarks>
    /// The event handler receives an argument of type <see cref="IAnsprechpartnerViewModel"/>.
    /// </remarks>
    public event EventHandler<IAnsprechpartnerViewModel>? Submit;

    #endregion

    #region Member

    private readonly SelectLieferantController _lieferantenController;
    private readonly SelectKundeController _kundenController;

    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="SelectAnsprechpartnerController"/> class.
    /// </summary>
    public SelectAnsprechpartnerController(ICustomerService customerService)
    {
        // Both tab controllers are created here and owned by this controller; their view models
        // are handed to the combined view model below.
        _lieferantenController = new SelectLieferantController();
        _kundenController = new SelectKundeController(customerService);
        // Both tabs report a double-click selection through the same outward Submit event, using
        // the overloads of OnSubmitRequested.
        _lieferantenController.SubmitRequested += OnSubmitRequested;
        _kundenController.SubmitRequested += OnSubmitRequested;
        // Kunde comes first, Lieferant second; this order matches the tab indices 0 and 1 used by
        // the dialog controller when reading the result.
        base.ViewModel = new SelectAnsprechpartnerViewModel(_kundenController.ViewModel, _lieferantenController.ViewModel);
    }

    /// <summary>
    /// When overridden in a derived class, performs application-defined tasks associated with freeing,
    /// releasing, or resetting unmanaged resources.
    /// </summary>
    /// <param name="disposing">
    /// If <c>true</c> it is guaranteed that all references from this objects are still valid. If <c>false</c> it is
    /// possible that some references are not valid because of they were finalized.
    /// </param>
    protected override void Dispose(bool disposing)
    {
        // Only the event subscriptions are undone; the tab controllers themselves are not disposed
        // here.
        _lieferantenController.SubmitRequested -= OnSubmitRequested;
        _kundenController.SubmitRequested -= OnSubmitRequested;
    }

    #region Internal event handler

    /// <summary>
    /// Handles the submit request event from the <see cref="SelectKundeController"/> and triggers the <see cref="Submit"/> event.
    /// </summary>
    /// <param name="sender">The event sender.</param>
    /// <param name="kundeViewModel">The view model associated with the submit request.</param>
    private void OnSubmitRequested(object? sender, KundeViewModel kundeViewModel)
    {
        // Forwarded as IAnsprechpartnerViewModel so subscribers tell customer from supplier by
        // type.
        Submit?.Invoke(this, kundeViewModel);
    }

    /// <summary>
    /// Handles the submit request event from the <see cref="SelectLieferantController"/> and triggers the <see cref="Submit"/> event.
    /// </summary>
    /// <param name="sender">The event sender.</param>
    /// <param name="lieferantViewModel">The view model associated with the submit request.</param>
    private void OnSubmitRequested(object? sender, LieferantViewModel lieferantViewModel)
    {
        Submit?.Invoke(this, lieferantViewModel);
    }

    #endregion

    /// <summary>
    /// Customers load before suppliers; both loads finish before initialization completes, so both
    /// tabs are filled when the dialog shows.
    /// </summary>
    protected override async Task OnInitializeAsync()
    {
        await _kundenController.InitializeAsync().ConfigureAwait(true);
        await _lieferantenController.InitializeAsync().ConfigureAwait(true);

    }

    /// <summary>
    /// The same search text goes to both tabs, but it is only stored here; no reload happens until
    /// a search runs or the tabs initialize.
    /// </summary>
    internal void SetSearchString(string? searchString)
    {
        _lieferantenController.SetSearchString(searchString);
        _kundenController.SetSearchString(searchString);
    }
}
