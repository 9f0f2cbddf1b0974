// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.XtraPrinting.Localization;

public enum PreviewStringId
{
    Msg_CSVExportOptionsFormCaption
}
