using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.CoreConnector.Contracts.Versandverwaltung;

/// <summary>
/// Opens delivery notes in the shipping module (the host hands in the implementation).
/// </summary>
public interface IVersandverwaltungCoreConnector
{
    void LieferscheinOeffnen(LieferscheinKey lieferscheinKey);
}
