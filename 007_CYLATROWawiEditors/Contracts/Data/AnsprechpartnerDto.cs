/*
 * Mutable contact-person record that implements IAnsprechpartner with public setters, so a data
 * layer or editor can fill it field by field and then pass it on through the read-only interface.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;

namespace CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung;

public class AnsprechpartnerDto : IAnsprechpartner
{
    public AnsprechpartnerKey AnsprechpartnerKey { get; set; }

    public KundeKey KundeKey { get; set; }

    public string Anrede { get; set; }

    public string Vorname { get; set; }

    public string Nachname { get; set; }

    public string Abteilung { get; set; }

    public string Telefon { get; set; }

    public string Mobil { get; set; }

    public string Fax { get; set; }

    public string Email { get; set; }
}
