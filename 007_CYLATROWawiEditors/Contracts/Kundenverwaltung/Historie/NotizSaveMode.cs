namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

/// <summary>
/// Forced saves each note change at once; Manual leaves the changes to the host, which collects them
/// through the editor's unsaved changes.
/// </summary>
public enum NotizSaveMode
{
    Forced = 0,
    Manual
}
