/*
 * Settable customer account record implementing IKontodaten, holding bank fields and card fields
 * side by side in one type; which group is filled is not decided here, and Standard is a plain
 * flag with no rule across a customer's records.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data;

public class KundeKontodatenDto : IKontodaten
{
    public KontoDatenKey KontoDatenKey { get; set; }

    public KundeKey KundeKey { get; set; }

    public string BankName { get; set; }

    public string KontoNr { get; set; }

    public string BLZ { get; set; }

    public string IBAN { get; set; }

    public string BIC { get; set; }

    public string Inhaber { get; set; }

    public string KartenNr { get; set; }

    public string Gueltigkeit { get; set; }

    public string CVV { get; set; }

    public string Kartentyp { get; set; }

    public bool Standard { get; set; }
}
