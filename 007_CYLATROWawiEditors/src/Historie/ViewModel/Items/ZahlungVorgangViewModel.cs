/*
 * Payment history item keyed by the sales order key rather than by a payment key; the factory
 * passes it the entry's AuftragKey.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Editors.Historie.Commands;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

/// <summary>
/// Represents a historical "Payment" (Zahlung) event.
/// </summary>
internal class ZahlungVorgangViewModel : OpenableVorgangViewModelBase<VerkaufAuftragKey, ZahlungOeffnenCommand >
{
    public ZahlungVorgangViewModel(ZahlungOeffnenCommand oeffnenCmd, VerkaufAuftragKey key) : base(oeffnenCmd, key)
    {
    }
}
