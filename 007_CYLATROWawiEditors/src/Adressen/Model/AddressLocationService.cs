/*
 * Answers the lookups an address form needs. Countries and their states come from two repositories
 * built over the one common-selector gateway passed in. Zip-to-city lookups go to the address
 * gateway. A default country is derived from the current user's primary company, in this order:
 * user account, company key, company record, its ISO code, then the country from the country
 * repository. Guard clauses turn a missing country or a blank zip into empty results without
 * calling the gateway.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Data.DataGateway.Contracts.CommonSelector;
using CYLATRO.Wawi.Editors.Contracts.Adresse;
using CYLATRO.Wawi.Editors.Contracts.Repository;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Editors.Adressen.Model;

public class AddressLocationService : IAddressLocationService
{
    private readonly IAdresseDataGateway _adresseDataGateway;
    private readonly IUserAccountService _userAccountService;
    private readonly IFirmaDataGateway _firmaGateway;
    private readonly CountryRepository _countryRepository;
    private readonly StateRepository _stateRepository;

    public AddressLocationService(ICommonSelectorDataGateway commonGateway, IAdresseDataGateway adresseDataGateway,
        IUserAccountService userAccountService, IFirmaDataGateway firmaGateway)
    {
        _adresseDataGateway = adresseDataGateway;
        _userAccountService = userAccountService;
        _firmaGateway = firmaGateway;
        // Both repositories are created here over the same commonGateway instead of being
        // injected, so they share it for the service's lifetime.
        _countryRepository = new CountryRepository(commonGateway);
        _stateRepository = new StateRepository(commonGateway);
    }

    public IEnumerable<LandDto> GetCountries()
    {
        return _countryRepository.GetAll();
    }
    
    public LandDto GetCountryByIso(string isoCode)
    {
        return _countryRepository.ByIso(isoCode);
    }

    public IEnumerable<BundeslandDto> GetStatesForCountry(LandDto country)
    {
        return _stateRepository.GetAllByCountry(country);
    }

    public string GetCityForZipCode(LandDto country, string zipCode)
    {
        // A null country or a blank zip such as "  " yields an empty string without any query.
        // Otherwise the lookup is keyed by the country's Name, not its ISO code.
        if (country == null || string.IsNullOrWhiteSpace(zipCode))
        {
            return string.Empty;
        }

        return _adresseDataGateway.GetCityByZipcode(zipCode, country.Name);
    }

    public IReadOnlyList<string> GetCitiesForZipCode(LandDto country, string zipCode)
    {
        if (country == null || string.IsNullOrWhiteSpace(zipCode))
        {
            // Returns a new empty list, not null, so callers can iterate the result without
            // checking it.
            return new List<string>();
        }

        return _adresseDataGateway.GetCitiesByZipcode(zipCode, country.Name);
    }

    public LandDto GetDefaultCountryForCurrentUser()
    {
        FirmaKey firmaKey = _userAccountService.CurrentUser.PrimaryBenutzerFirmaKey;
        return GetCountryForFirmaKey(firmaKey);
    }

    public LandDto GetCountryForFirmaKey(FirmaKey firmaKey)
    {
        var firma = _firmaGateway.ByKey(firmaKey);
        if (firma == null)
        {
            // An unknown company key yields null, since the ! only silences the nullability
            // warning. Callers of both country methods must handle null.
            return null!;
        }

        var country = _countryRepository.ByIso(firma.LandIso);
        return country;
    }
}
