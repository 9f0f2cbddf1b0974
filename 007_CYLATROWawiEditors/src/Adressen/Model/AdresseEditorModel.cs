/*
 * Backs the address editor with cached country and state lookups, one lazily created set of
 * session choice lists, and a city lookup by zip code. Both repositories are built in the
 * constructor over the same common selector gateway, while the city lookup goes straight to the
 * address gateway on every call.
 */
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Data.DataGateway.Contracts.CommonSelector;
using CYLATRO.Wawi.Editors.Contracts.Adresse;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;
using CYLATRO.Wawi.Editors.Properties;


namespace CYLATRO.Wawi.Editors.Adressen.Model;

internal class AdresseEditorModel : IAdresseEditorModel
{
    private readonly IAdresseDataGateway _adresseGateway;
    private AdresseEditorSessionData? _sessionData;

    public AdresseEditorModel(ICommonSelectorDataGateway commonSelectorDataGateway, IAdresseDataGateway adresseGateway)
    {
        _adresseGateway = adresseGateway;
        Countries = new CountryRepository(commonSelectorDataGateway);
        States = new StateRepository(commonSelectorDataGateway);
    }

    public CountryRepository Countries { get; }

    public StateRepository States { get; }

    public AdresseEditorSessionData GetSessionData()
    {
        // Created on the first call and reused afterwards, so all callers of this model share one
        // instance.
        return _sessionData ??= new AdresseEditorSessionData();
    }

    public string GetCityForZipcode(LandDto? country, string zipCode)
    {
        // A missing country or a blank zip code returns an empty string without calling the
        // gateway; otherwise only the country's Name is passed on, not its ISO code.
        if (country is null || string.IsNullOrWhiteSpace(zipCode))
        {
            return string.Empty;
        }

        return _adresseGateway.GetCityByZipcode(zipCode, country.Name);
    }
}
