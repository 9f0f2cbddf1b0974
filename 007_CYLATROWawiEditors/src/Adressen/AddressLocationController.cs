/*
 * Keeps the street, ZIP, city, state and country fields of an address view model in step with
 * lookup data from IAddressLocationService. Initialization loads the country list and subscribes
 * to the view model's country and ZIP change events. A country change reloads the state names and
 * reruns the city lookup, while a ZIP change reruns only the city lookup. InitLocation and
 * ClearLocation fill the fields without raising those events, then fall back to the user's default
 * country and load the states explicitly. The subscriptions are kept in a CompositeDisposable and
 * end when the controller is disposed.
 */
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Editors.Adressen.Model;
using CYLATRO.Wawi.Editors.Adressen.ViewModel;
using CYLATRO.Wawi.Editors.Contracts.Adresse;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;
using System.Reactive.Disposables;
using System.Reactive.Linq;

namespace CYLATRO.Wawi.Editors.Adressen;

public class AddressLocationController : WawiContentControllerBase<AddressLocationViewModel>, IAddressLocationController
{
    private readonly IAddressLocationService _locationService;
    /// <summary>
    /// Holds the Rx subscriptions made in InitializeInternal; disposing it detaches the handlers
    /// from the view model events.
    /// </summary>
    private readonly CompositeDisposable _disposer = [];

    public AddressLocationController(IAddressLocationService locationService)
    {
        _locationService = locationService;
        ViewModel = new AddressLocationViewModel();
    }

    IAddressLocation IAddressLocationController.ViewModel => ViewModel;

    protected override void OnInitialize()
    {
        InitializeInternal();
    }

    protected override async Task OnInitializeAsync()
    {
        await base.OnInitializeAsync();
        InitializeInternal();
    }

    private void InitializeInternal()
    {
        ViewModel.AvailableCountries = _locationService.GetCountries();

        _disposer.Add(
            Observable.FromEvent<Action<LandDto>, LandDto>(x => ViewModel.OnCountryChanged += x, x => ViewModel.OnCountryChanged -= x)
                .Subscribe(OnCountryChanged));

        _disposer.Add(
            Observable.FromEvent<Action<string>, string>(x => ViewModel.OnZipCodeChanged += x, x => ViewModel.OnZipCodeChanged -= x)
                .Subscribe(OnZipCodeChanged));
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _disposer?.Dispose();
        }

        base.Dispose(disposing);
    }

    private void OnCountryChanged(LandDto country)
    {
        // States are loaded first; the city lookup then runs with the new country and the ZIP
        // already entered, since the candidates depend on both.
        UpdateAvailableStates(country);
        AutocompleteCityFromZip(ViewModel.ZipCode);
    }

    private void OnZipCodeChanged(string zipCode)
    {
        AutocompleteCityFromZip(zipCode);
    }

    private void UpdateAvailableStates(LandDto country)
    {
        var states = _locationService.GetStatesForCountry(country)
                              .Select(x => x.Name)
                              .ToList();

        ViewModel.AvailableStates = states;
    }

    private void AutocompleteCityFromZip(string zipCode)
    {
        var country = ViewModel.Country;

        // Without a country no lookup happens, and AvailableCities keeps its previous list.
        if (country == null)
        {
            return;
        }

        var availableCities = _locationService.GetCitiesForZipCode(country, zipCode);

        ViewModel.AvailableCities = availableCities;

        // City is filled only when it is empty and the lookup is unambiguous. One candidate for an
        // empty City sets it; two or more only fill AvailableCities for the user to pick from.
        if (string.IsNullOrEmpty(ViewModel.City) &&
            availableCities.Count == 1)
        {
            ViewModel.City = availableCities.FirstOrDefault();
        }
    }

    private void SetDefaultCountryForCurrentUser()
    {
        // Goes through the Country setter, so a real change raises OnCountryChanged, which
        // triggers the state and city refresh.
        if (ViewModel.Country == null)
        {
            var country = GetDefaultCountryForCurrentUser();
            ViewModel.Country = country;
        }
    }

    public void ClearLocation()
    {
        ViewModel.Init(null, null, null, null, null);
        SetDefaultCountryForCurrentUser();
        // Needed because Init writes the fields directly and raises no OnCountryChanged, so the
        // states would otherwise stay stale for a country set by Init.
        UpdateAvailableStates(ViewModel.Country);
    }

    public void InitLocation(IAdressfelder address)
    {
        ViewModel.Init(
            address.Strasse,
            address.Ort,
            address.Postleitzahl,
            address.Bundesland,
            _locationService.GetCountryByIso(address.LandIso));

        SetDefaultCountryForCurrentUser();
        UpdateAvailableStates(ViewModel.Country);
    }

    public LandDto? GetDefaultCountryForCurrentUser()
    {
        return _locationService.GetDefaultCountryForCurrentUser();
    }

    public LandDto? GetCountryForFirmaKey(Data.Contracts.Keys.FirmaKey firmaKey)
    {
        return _locationService.GetCountryForFirmaKey(firmaKey);
    }
}
