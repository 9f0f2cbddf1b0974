// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.RichEdit.Localization;

public static class XpfRichEditLocalizer
{
    public static string GetString(RichEditControlStringId id) => id switch
    {
        RichEditControlStringId.FormLanguageTitle => "Language",
        _ => id.ToString()
    };
}
