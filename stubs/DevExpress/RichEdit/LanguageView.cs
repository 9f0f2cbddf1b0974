// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.RichEdit;

public class LanguageView : DXDialogWindow
{
}
