// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit;

public class HyperlinkClickEventArgs : EventArgs
{
    public Hyperlink Hyperlink { get; set; }
    public bool Control { get; set; }
    public bool Handled { get; set; }
}
