// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.XtraRichEdit.Commands;

public class ShowLanguageFormCommand : RichEditCommand
{
    public ShowLanguageFormCommand(IRichEditControl control) : base(control) { }

    protected override void ExecuteCore() { }
}
