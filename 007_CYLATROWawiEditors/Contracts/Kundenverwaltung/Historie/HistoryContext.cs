namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

/// <summary>
/// The screen that hosts a history panel: a customer or an order.
/// </summary>
public enum HistoryContext
{
    Unknown = 0,
    Kunde,
    Auftrag
}
