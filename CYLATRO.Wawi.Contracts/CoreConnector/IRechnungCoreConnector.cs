using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.CoreConnector.Contracts.Verkaufsverwaltung;

/// <summary>
/// Opens invoices in the invoice module (the host hands in the implementation).
/// </summary>
public interface IRechnungCoreConnector
{
    void Oeffnen(RechnungKey rechnungKey);
}
