/*
 * Read-only address fields, taken by the location controller's InitLocation and extended by typed
 * addresses. The country appears twice, as Land and as LandIso, and nothing here keeps the two in
 * step.
 */
namespace CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

/// <summary>
/// The fields of one postal address with its contact data.
/// </summary>
public interface IAdressfelder
{
    string Firma { get; }

    string FirmaZusatz { get; }

    string Anrede { get; }

    string Titel { get; }

    string Vorname { get; }

    string Name { get; }

    string AdresseZusatz { get; }

    string Strasse { get; }

    string Postleitzahl { get; }

    string Ort { get; }

    string Land { get; }

    string LandIso { get; }

    string Bundesland { get; }

    string EMailAdresse { get; }

    string Telefon { get; }

    string Mobil { get; }

    string Fax { get; }

    string UstId { get; }

    string Gln { get; }
}
