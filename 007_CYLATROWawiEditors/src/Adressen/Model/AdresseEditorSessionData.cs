/*
 * Holds the fixed choice lists the address editor offers: salutations taken from the localized
 * resources, and the address types.
 */
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;
using CYLATRO.Wawi.Editors.Properties;

namespace CYLATRO.Wawi.Editors.Adressen.Model;

internal sealed class AdresseEditorSessionData
{
    public AdresseEditorSessionData()
    {
        Anreden = new List<string>
        {
            Resources.AdresseEditorSessionData_AdresseEditorSessionData_Herr,
            Resources.AdresseEditorSessionData_AdresseEditorSessionData_Frau
        };

        // Adresstypen keeps this order: Rechnungsadresse, Lieferadresse, Sonstige.
        Adresstypen = new AdressTyp[]
        {
            AdressTyp.Rechnungsadresse,
            AdressTyp.Lieferadresse,
            AdressTyp.Sonstige
        };
    }

    /// <summary>
    /// Two entries in this order: the Herr resource string, then the Frau resource string.
    /// </summary>
    public IReadOnlyList<string> Anreden { get; }

    public IReadOnlyList<AdressTyp> Adresstypen { get; }
}
