using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Business.Historie;

/// <summary>
/// Writes entries into a customer's history.
/// </summary>
public interface IHistorieWriterService
{
    /// <summary>
    /// Records the outcome of a VAT id check for the customer.
    /// </summary>
    void UstIdPruefungErgebnis(KundeKey kundeKey, string ergebnis);
}
