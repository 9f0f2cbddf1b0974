/*
 * Settable typed address implementing ITypisierteAdresse: every address field plus the kind has a
 * public setter, so a caller can build or copy an address field by field. No property has a
 * default, so the strings start as null.
 */
namespace CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

public class TypisierteAdresseDto : ITypisierteAdresse
{
    /// <summary>
    /// Nullable to match ITypisierteAdresse; null stands for an address whose kind is not chosen
    /// yet, not for a default kind.
    /// </summary>
    public AdressTyp? AdressTyp { get; set; }

    public string Firma { get; set; }

    public string FirmaZusatz { get; set; }

    public string Anrede { get; set; }

    public string Titel { get; set; }

    public string Vorname { get; set; }

    public string Name { get; set; }

    public string AdresseZusatz { get; set; }

    public string Strasse { get; set; }

    public string Postleitzahl { get; set; }

    public string Ort { get; set; }

    public string Land { get; set; }

    public string LandIso { get; set; }

    public string Bundesland { get; set; }

    public string EMailAdresse { get; set; }

    public string Telefon { get; set; }

    public string Mobil { get; set; }

    public string Fax { get; set; }

    public string UstId { get; set; }

    public string Gln { get; set; }
}
