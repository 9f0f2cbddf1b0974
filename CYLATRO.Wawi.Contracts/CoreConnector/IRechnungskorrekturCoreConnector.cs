using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.CoreConnector.Contracts.Verkaufsverwaltung;

/// <summary>
/// Opens invoice corrections (credit notes) (the host hands in the implementation).
/// </summary>
public interface IRechnungskorrekturCoreConnector
{
    void Oeffnen(RechnungskorrekturKey rechnungskorrekturKey);
}
