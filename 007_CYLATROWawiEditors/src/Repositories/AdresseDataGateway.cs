/*
 * Looks up city names for a postal code within one country from the tPLZ table. Both methods run
 * the same parameterized query. The single-city method gives up when the result is ambiguous, and
 * the list method returns every match.
 */
using cylatroDatabase;
using cylatroDatabase.classes.cylatroDBClasses;
using CYLATRO.Wawi.Editors.Contracts.Adresse;

namespace CYLATRO.Wawi.Editors.Repositories;

internal class AdresseDataGateway : IAdresseDataGateway
{
    #region IAdresseDataGateway implementation

    public string GetCityByZipcode(string zipcode, string countryName)
    {
        // Zipcode and country name are bound as parameters rather than concatenated into the SQL.
        var plz = new cylatroPlzList();
        plz.fillListFromDB(
            "SELECT cOrt FROM tPLZ WHERE cPLZ = @zipcode AND cLand = @countryName",
            default(MissingPropertiesMode),
            new[] { new cylatroDBParameter("zipcode", zipcode), new cylatroDBParameter("countryName", countryName) });

        // Returns a city only when exactly one row matches. Zero rows, or a code shared by two
        // places (two rows), both yield string.Empty.
        return plz.Count == 1 ? plz.Single().cOrt : string.Empty;
    }

    public IReadOnlyList<string> GetCitiesByZipcode(string zipcode, string countryName)
    {
        var plz = new cylatroPlzList();
        plz.fillListFromDB(
            "SELECT cOrt FROM tPLZ WHERE cPLZ = @zipcode AND cLand = @countryName",
            default(MissingPropertiesMode),
            new[] { new cylatroDBParameter("zipcode", zipcode), new cylatroDBParameter("countryName", countryName) });

        // Returns all matching cities, possibly an empty list, so callers can offer a choice when
        // the code is ambiguous.
        return plz.Select(x => x.cOrt).ToList();
    }

    #endregion
}
