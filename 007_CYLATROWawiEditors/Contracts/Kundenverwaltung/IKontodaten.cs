using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data;

/// <summary>
/// One bank account or payment card of a customer.
/// </summary>
public interface IKontodaten
{
    KontoDatenKey KontoDatenKey { get; }

    KundeKey KundeKey { get; }

    string BankName { get; }

    string KontoNr { get; }

    string BLZ { get; }

    string IBAN { get; }

    string BIC { get; }

    string Inhaber { get; }

    string KartenNr { get; }

    string Gueltigkeit { get; }

    string CVV { get; }

    string Kartentyp { get; }

    bool Standard { get; }
}
