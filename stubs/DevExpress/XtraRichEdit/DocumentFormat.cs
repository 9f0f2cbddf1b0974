// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.XtraRichEdit;

public enum DocumentFormat
{
    Undefined,
    PlainText,
    Rtf,
    Html,
    OpenXml
}
