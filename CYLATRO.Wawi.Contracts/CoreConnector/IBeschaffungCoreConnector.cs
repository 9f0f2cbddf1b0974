using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.CoreConnector.Contracts.Beschaffung;

/// <summary>
/// Opens supplier orders in the purchasing module (the host hands in the implementation).
/// </summary>
public interface IBeschaffungCoreConnector
{
    void OpenLieferantenBestellung(LieferantenBestellungKey lieferantenBestellungKey);
}
