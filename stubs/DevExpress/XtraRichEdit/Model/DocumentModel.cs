// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.XtraRichEdit.Model;

public class DocumentModel
{
    public string HtmlText { get; set; }
}
