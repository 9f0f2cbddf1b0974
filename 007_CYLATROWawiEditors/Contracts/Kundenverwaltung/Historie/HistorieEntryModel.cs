using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

/// <summary>
/// One history entry (tHistorie) with the record it concerns.
/// </summary>
public class HistorieEntryModel
{
    public HistoryTyp HistoryTyp { get; set; }

    public VorgangKey VorgangKey { get; set; } = VorgangKey.Empty;

    public VerkaufAuftragKey AuftragKey { get; set; } = new();

    public DateTime? Erstellt { get; set; }

    public BenutzerKey BenutzerKey { get; set; } = new();

    public string Benutzername { get; set; }

    public string Text { get; set; }
}
