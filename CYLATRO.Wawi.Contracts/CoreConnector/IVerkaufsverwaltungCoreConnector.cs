using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.CoreConnector.Contracts.Verkaufsverwaltung;

/// <summary>
/// Actions of the sales module (the host hands in the implementation).
/// </summary>
public interface IVerkaufsverwaltungCoreConnector
{
    /// <summary>
    /// Opens the payment entry for the orders.
    /// </summary>
    void AuftraegeZahlungSetzen(IEnumerable<VerkaufAuftragKey> auftragKeys);
}
