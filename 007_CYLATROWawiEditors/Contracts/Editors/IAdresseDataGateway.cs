namespace CYLATRO.Wawi.Editors.Contracts.Adresse;

/// <summary>
/// City lookup by postal code within a country (by country name).
/// </summary>
public interface IAdresseDataGateway
{
    string GetCityByZipcode(string zipcode, string countryName);

    IReadOnlyList<string> GetCitiesByZipcode(string zipcode, string countryName);
}
