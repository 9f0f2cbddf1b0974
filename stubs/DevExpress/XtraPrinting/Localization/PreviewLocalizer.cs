// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.XtraPrinting.Localization;

public static class PreviewLocalizer
{
    public static string GetString(PreviewStringId id) => id switch
    {
        PreviewStringId.Msg_CSVExportOptionsFormCaption => "CSV Export Options",
        _ => id.ToString()
    };
}
