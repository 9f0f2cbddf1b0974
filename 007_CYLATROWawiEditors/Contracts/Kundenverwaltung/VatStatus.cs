namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.VatCheck;

/// <summary>
/// Outcome of a VAT id confirmation (or of its address comparison).
/// </summary>
public enum VatStatus
{
    /// <summary>Not checked or not applicable, e.g. no own VAT id or an address field not requested.</summary>
    NonApplicable = 0,
    Valid,
    Invalid,
    /// <summary>The requested VAT id does not match the format of its member state.</summary>
    AerroneousFormat,
    /// <summary>The confirmation service could not answer the request.</summary>
    NoIntegration
}
