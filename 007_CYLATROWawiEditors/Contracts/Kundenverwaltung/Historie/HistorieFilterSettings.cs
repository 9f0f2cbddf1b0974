namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

/// <summary>
/// What a history panel shows: notes, entries per category, and at most how many and how old.
/// Compared by value; stored per user.
/// </summary>
public sealed record HistorieFilterSettings(
    bool ShowNotes,
    bool ShowHistory,
    bool ShowHistoryAuftrag,
    bool ShowHistoryVersand,
    bool ShowHistoryRetoure,
    bool ShowHistoryRechnung,
    bool ShowHistoryZahlung,
    bool ShowHistoryKunde,
    bool ShowHistorySonstiges,
    bool ShowHistoryWorkflows,
    bool ShowHistoryEinkauf,
    int MaxHistoryCount,
    TimeSpan MaxHistoryAge)
{
    /// <summary>
    /// Everything shown, the 30 newest items of the last 30 days.
    /// </summary>
    public static HistorieFilterSettings Default { get; } =
        new(true, true, true, true, true, true, true, true, true, true, true, 30, TimeSpan.FromDays(30));
}
