// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.XtraRichEdit.Commands;

public readonly record struct RichEditCommandId(int Id)
{
    public static readonly RichEditCommandId ShowLanguageForm = new(1);
}
