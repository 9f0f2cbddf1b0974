/*
 * Describes the editable fields of one address in the editor: its type, company and person names,
 * contact data and a separate location object, plus a validation call and an event raised when the
 * UstId status changes.
 */
using CYLATRO.Wawi.Editors.Contracts.Adresse;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

namespace CYLATRO.Wawi.Editors.Adressen.ViewModel;

internal interface IAdresseViewModel
{
    public event EventHandler? UstIdStatusChanged;

    /// <summary>
    /// Nullable, so an address can exist with no type chosen.
    /// </summary>
    AdressTyp? Adresstyp { get; set; }

    string Firma { get; set; }

    string FirmaZusatz { get; set; }

    string UmstId { get; set; }

    string Anrede { get; set; }

    string Vorname { get; set; }

    string Titel { get; set; }

    string Name { get; set; }

    IAddressLocation Location { get; }

    string AdresseZusatz { get; set; }

    string Telefon { get; set; }

    string Mobil { get; set; }

    string Fax { get; set; }

    string EMailAdresse { get; set; }

    string Gln { get; set; }

    bool Validate();
}
