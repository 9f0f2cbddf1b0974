using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;

namespace CYLATRO.Wawi.Editors.Adressen.Model;

/// <summary>
/// Defines methods for retrieving country and state information, as well as resolving city data based on
/// country and zip code.
/// </summary>
public interface IAddressLocationService
{
    /// <summary>
    /// Retrieves a list of all available countries.
    /// </summary>
    IEnumerable<LandDto> GetCountries();

    /// <summary>
    /// Finds the country that matches the specified ISO code.
    /// </summary>
    /// <param name="isoCode">The ISO code of the country to search for.</param>
    LandDto? GetCountryByIso(string? isoCode);

    /// <summary>
    /// Retrieves a collection of states or provinces associated with the specified country.
    /// </summary>
    /// <param name="country">The country for which to retrieve states or provinces.</param>
    /// <returns>An enumerable collection of states or provinces located within the specified country.</returns>
    IEnumerable<BundeslandDto> GetStatesForCountry(LandDto? country);

    /// <summary>
    /// Returns the name of the city associated with the specified country and ZIP code, if available.
    /// </summary>
    /// <param name="country">The country in which to search for the ZIP code.</param>
    /// <param name="zipCode">The ZIP or postal code to look up.</param>
    /// <returns>The name of the city corresponding to the given ZIP code and country.</returns>
    string GetCityForZipCode(LandDto? country, string zipCode);

    /// <summary>
    /// Retrieves the list of city names associated with the specified country and ZIP code.
    /// </summary>
    /// <param name="country">The country in which the ZIP code is located.</param>
    /// <param name="zipCode">The ZIP or postal code used to locate cities.</param>
    /// <returns>A read-only list of city names that correspond to the given country and ZIP code.</returns>
    IReadOnlyList<string> GetCitiesForZipCode(LandDto? country, string zipCode);

    /// <summary>
    /// Retrieves the default country for the current user.
    /// </summary>
    /// <returns>The default country associated with the current user, or <c>null</c> if no country has been set.</returns>
    LandDto? GetDefaultCountryForCurrentUser();

    /// <summary>
    /// Retrieves the country information associated with the specified firm key.
    /// </summary>
    /// <param name="firmaKey">The unique identifier for the firm whose country information is to be retrieved. Can be <c>null</c>.</param>
    /// <returns>A <see cref="LandDto"/> object containing the country information for the specified firm key, or <c>null</c> if no
    /// matching country is found.</returns>
    LandDto? GetCountryForFirmaKey(FirmaKey? firmaKey);
}
