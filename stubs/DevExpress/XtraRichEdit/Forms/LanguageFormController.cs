// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.XtraRichEdit.Model;

namespace DevExpress.XtraRichEdit.Forms;

public class LanguageFormController
{
    public LanguageFormController(IRichEditControl control, DocumentModel documentModel)
    {
        Control = control;
        DocumentModel = documentModel;
    }

    public IRichEditControl Control { get; }
    public DocumentModel DocumentModel { get; }
}
