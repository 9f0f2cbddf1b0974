using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung.VatCheck;

/// <summary>
/// The last stored check of a customer's VAT id: its outcome, when it ran and the address checked.
/// </summary>
public class UstIdValidationDto
{
    public KundeKey KundeKey { get; set; }

    public string UstId { get; set; }

    public bool ValidationSuccess { get; set; }

    public DateTime? ValidationDate { get; set; }

    public UstIdValidationDataDto? ValidationData { get; set; }
}
