using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Verkaufsverwaltung.Contracts.Rechnungsdetails;

/// <summary>
/// The invoice details dialog of the sales module (the host hands in the implementation).
/// </summary>
public interface IRechnungsdetailsDialogService
{
    void EditRechnung(RechnungKey rechnungKey);
}
