using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung.VatCheck;

namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts;

/// <summary>
/// Stored VAT id confirmations per customer.
/// </summary>
public interface IUstIdValidationDataGateway
{
    /// <summary>
    /// The latest confirmation of the VAT id for the customer, or null when none is stored.
    /// </summary>
    UstIdValidationDto? GetVatValidation(KundeKey kundeKey, string ustId);

    void SaveVatValidation(UstIdValidationDto validation);
}
