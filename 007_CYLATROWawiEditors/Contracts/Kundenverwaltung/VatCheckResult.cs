namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.VatCheck;

/// <summary>
/// Answer of the confirmation service to one request: status of the VAT id, of the address and the
/// readable message.
/// </summary>
public class VatCheckResult
{
    public VatStatus ResponseStatus { get; set; }

    public VatStatus AddressValidStatus { get; set; }

    public string StatusMessage { get; set; }
}
