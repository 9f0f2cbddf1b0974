using CYLATRO.Wawi.Editors.Adressen.UstId.ViewModel;

namespace CYLATRO.Wawi.Kundenverwaltung.Contracts.VatCheck.Dialog;

/// <summary>
/// Runs a VAT id check and shows its state in UstidPruefungViewModel.
/// </summary>
public interface IUstIdPruefungController
{
    IUstidPruefungViewModel UstidPruefungViewModel { get; }

    Task UstidPruefen();
}
