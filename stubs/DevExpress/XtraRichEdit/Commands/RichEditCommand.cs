// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.XtraRichEdit.Model;

namespace DevExpress.XtraRichEdit.Commands;

/// <summary>A command of a rich-edit control.</summary>
public abstract class RichEditCommand
{
    protected RichEditCommand(IRichEditControl control) => Control = control;

    public IRichEditControl Control { get; }
    protected DocumentModel DocumentModel => (Control as DevExpress.Xpf.RichEdit.RichEditControl)?.Model;

    public void Execute() => ExecuteCore();

    protected abstract void ExecuteCore();
}
