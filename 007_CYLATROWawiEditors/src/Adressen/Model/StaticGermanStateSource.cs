/*
 * Supplies the sixteen German states as BundeslandDto entries with short code and name, each
 * tagged with the DE country code. StateRepository merges these with the database states, so
 * Germany has state choices even when the database holds none.
 */
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;

namespace CYLATRO.Wawi.Editors.Adressen.Model;

internal static class StaticGermanStateSource
{
    private static readonly string GermanyIsoCode = "DE";

    /// <summary>
    /// Each read builds a new list of new instances, so a caller changing the result does not
    /// affect later reads.
    /// </summary>
    internal static IReadOnlyList<BundeslandDto> All
    {
        get
        {
            return new List<BundeslandDto>
            {
                State("BW", "Baden-Württemberg"),
                State("BY", "Bayern"),
                State("BE", "Berlin"),
                State("BB", "Brandenburg"),
                State("HB", "Bremen"),
                State("HH", "Hamburg"),
                State("HE", "Hessen"),
                State("MV", "Mecklenburg-Vorpommern"),
                State("NI", "Niedersachsen"),
                State("NW", "Nordrhein-Westfalen"),
                State("RP", "Rheinland-Pfalz"),
                State("SL", "Saarland"),
                State("SN", "Sachsen"),
                State("ST", "Sachsen-Anhalt"),
                State("SH", "Schleswig-Holstein"),
                State("TH", "Thüringen")
            };
        }
    }

    /// <summary>
    /// Sets only LandIso, Kuerzel and Name; StateRepository groups states by the LandIso set here.
    /// </summary>
    private static BundeslandDto State(string kurzel, string name)
    {
        return new BundeslandDto
        {
            LandIso = GermanyIsoCode,
            Kuerzel = kurzel,
            Name = name
        };
    }
}
