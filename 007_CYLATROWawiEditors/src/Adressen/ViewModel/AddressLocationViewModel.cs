/*
 * Holds the editable location fields of an address plus the lists offered for country, state and
 * city, validated by AddressLocationValidationRule. Every property setter goes through SetField,
 * and ZipCode and Country also raise OnZipCodeChanged and OnCountryChanged, which
 * AddressLocationController uses for its lookups. Init bypasses the setters, so it fills the
 * fields without any notification.
 */
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Wawi.Editors.Contracts.Adresse;

namespace CYLATRO.Wawi.Editors.Adressen.ViewModel;

public class AddressLocationViewModel : DeprecatedViewModelBase, IAddressLocation
{
    public event Action<LandDto> OnCountryChanged;
    public event Action<string> OnZipCodeChanged;

    private string _street;
    private string _city;
    private string _zipCode;
    private string _state;
    private LandDto _country;
    private IEnumerable<LandDto> _availableCountries;
    private IEnumerable<string> _availableStates;
    private IEnumerable<string> _availableCities;

    public string Street
    {
        get => _street;
        set => SetField(ref _street, value);
    }

    public string City
    {
        get => _city;
        set => SetField(ref _city, value);
    }

    public string ZipCode
    {
        get => _zipCode;
        set
        {
            // The event fires only when SetField reports a real change, so assigning the same ZIP
            // triggers no further city lookup.
            if (SetField(ref _zipCode, value))
            {
                OnZipCodeChanged?.Invoke(value);
            }
        }
    }

    public string State
    {
        get => _state;
        set => SetField(ref _state, value);
    }

    public LandDto Country
    {
        get => _country;
        set
        {
            // Same guard as ZipCode: an unchanged country raises no OnCountryChanged and causes no
            // state reload.
            if (SetField(ref _country, value))
            {
                OnCountryChanged?.Invoke(value);
            }
        }
    }

    public IEnumerable<LandDto> AvailableCountries
    {
        get => _availableCountries;
        set => SetField(ref _availableCountries, value);
    }

    public IEnumerable<string> AvailableStates
    {
        get => _availableStates;
        set => SetField(ref _availableStates, value);
    }

    public IEnumerable<string> AvailableCities
    {
        get => _availableCities;
        set => SetField(ref _availableCities, value);
    }

    public AddressLocationViewModel()
    {
        Validator = new Validator(new AddressLocationValidationRule());
        // Validation runs once at construction, while all fields are still null.
        Validate();
    }


    public void Init(string street, string city, string zipCode, string state, LandDto country)
    {
        // Writes the backing fields directly, so no property or change events fire; callers must
        // load the states themselves, as AddressLocationController does.
        _street = street;
        _city = city;
        _zipCode = zipCode;
        _state = state;
        _country = country;
    }
}
