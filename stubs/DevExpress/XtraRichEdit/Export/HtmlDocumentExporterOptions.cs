// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.XtraRichEdit.Export.Html;

namespace DevExpress.XtraRichEdit.Export;

public class HtmlDocumentExporterOptions
{
    public ExportRootTag ExportRootTag { get; set; }
    public CssPropertiesExportType CssPropertiesExportType { get; set; }
    public bool EmbedImages { get; set; }
    public string TabMarker { get; set; }
}
