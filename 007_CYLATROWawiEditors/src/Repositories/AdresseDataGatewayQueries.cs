namespace CYLATRO.Wawi.Editors.Repositories;

/// <summary>
/// Provides SQL query constants used for address-related data operations, such as resolving city names based on zip
/// code and country information.
/// </summary>
public static class AdresseDataGatewayQueries
{
    /// <summary>
    /// Matches the zip code together with the country name; a zip code can return several rows.
    /// </summary>
    public const string ZipcodeQuery = "SELECT cOrt FROM tPLZ WHERE cPLZ = @zipcode AND cLand = @countryName";
}
