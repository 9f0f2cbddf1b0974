// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.XtraPrinting.Native.ExportOptionsControllers;

public class CsvExportOptionsController
{
    public string Filter => "CSV Document (*.csv)|*.csv";
}
