// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit;

public interface IRichEditControl
{
    Document Document { get; }
}
