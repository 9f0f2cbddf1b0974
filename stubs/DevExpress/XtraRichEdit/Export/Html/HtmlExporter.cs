// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.XtraRichEdit.Model;

namespace DevExpress.XtraRichEdit.Export.Html;

/// <summary>Writes a document model as HTML.</summary>
public class HtmlExporter
{
    private readonly DocumentModel _model;

    public HtmlExporter(DocumentModel model, DevExpress.XtraRichEdit.Export.HtmlDocumentExporterOptions options) => _model = model;

    public string Export() => _model?.HtmlText ?? string.Empty;
}
