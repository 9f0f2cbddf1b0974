using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Verkaufsverwaltung.Contracts.Auftragsdetails;

/// <summary>
/// The order details dialog of the sales module (the host hands in the implementation).
/// </summary>
public interface IAuftragsdetailsDialogService
{
    /// <summary>
    /// Shows the order.
    /// </summary>
    void OpenModel(VerkaufAuftragKey auftragKey);

    /// <summary>
    /// Opens the order for editing.
    /// </summary>
    void EditModel(VerkaufAuftragKey auftragKey);

    /// <summary>
    /// Opens the order for editing in front of the given owner (window or handle), modal or not.
    /// </summary>
    void EditModel(VerkaufAuftragKey auftragKey, object owner, IntPtr ownerHandle, bool modal);
}
