using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.CoreConnector.Contracts.Beschaffung;

/// <summary>
/// The incoming invoices of the procurement module (the host hands in the implementation).
/// </summary>
public interface IEingangsRechnungCoreConnector
{
    void ShowEingangsRechnung(EingangsrechnungKey eingangsrechnungKey);
}
