namespace CYLATRO.Wawi.Contracts.Properties;

/// <summary>
/// Texts shared by the dialogs of all modules (button captions; "_" marks the access key).
/// </summary>
public static class Resources
{
    public static string CommonButton_Abbrechen_WithHotkey => "_Abbrechen";

    public static string CommonButton_Ok_WithHotKey => "_OK";

    public static string CommonButton_Speichern_WithHotkey => "_Speichern";

    public static string CommonButton_Uebernehmen => "Übernehmen";

    public static string CommonButton_Schliessen_WithHotkey => "_Schließen";

    public static string CommonButton_Ja_WithHotkey => "_Ja";

    public static string CommonButton_Nein_WithHotkey => "_Nein";
}
