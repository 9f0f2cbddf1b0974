namespace CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung.VatCheck;

/// <summary>
/// The address a VAT id was confirmed for.
/// </summary>
public class UstIdValidationDataDto
{
    public string Firma { get; set; }

    public string Strasse { get; set; }

    public string Plz { get; set; }

    public string Ort { get; set; }
}
