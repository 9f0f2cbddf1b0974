using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.VatCheck;

namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Business;

/// <summary>
/// Confirms a foreign VAT id against the own German VAT id at the federal tax office (BZSt).
/// </summary>
public interface IVatCheckService
{
    /// <summary>
    /// Requests the confirmation; with a customer (kKunde &gt; 0) the outcome is stored for it.
    /// </summary>
    Task<VatCheckResult> CheckBzStAsync(string ustId, string kundeUstId, string firmenname, string ort, string plz,
        string strasse, int kKunde);
}
