namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

/// <summary>
/// Entry of a VAT id check with the service's answer.
/// </summary>
public class UstIdPruefenEntryModel : HistorieEntryModel
{
    public string ResponseText { get; set; }
}
