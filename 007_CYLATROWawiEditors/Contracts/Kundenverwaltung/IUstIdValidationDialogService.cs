using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Wawi.Editors.Adressen.UstId.ViewModel;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

namespace CYLATRO.Wawi.Kundenverwaltung.Contracts.VatCheck.Dialog;

/// <summary>
/// Opens the VAT id check for a customer's address and shows the outcome in the given view model.
/// </summary>
public interface IUstIdValidationDialogService
{
    /// <param name="landFirma">Country of the own company the customer belongs to.</param>
    /// <param name="firmaKey">That company; FirmaKey.Empty for the current user's company.</param>
    Task Validate(IUstidPruefungViewModel viewModel, KundeKey kundeKey, LandDto landFirma, IAdressfelder adresse,
        string ustId, FirmaKey firmaKey);
}
