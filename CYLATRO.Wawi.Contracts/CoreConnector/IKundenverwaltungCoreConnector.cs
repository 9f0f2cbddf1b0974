using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.CoreConnector.Contracts.Kundenverwaltung;

/// <summary>
/// Opens screens of the customer administration module (the host hands in the implementation).
/// </summary>
public interface IKundenverwaltungCoreConnector
{
    void RechnungBearbeiten(RechnungKey rechnungKey);

    void NachrichtAnzeigen(NachrichtKey nachrichtKey);
}
