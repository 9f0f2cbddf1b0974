// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Globalization;
using DevExpress.XtraRichEdit.Forms;

namespace DevExpress.XtraRichEdit.ViewModel;

public class LanguageViewModel
{
    public LanguageViewModel(LanguageFormController controller) => Controller = controller;

    public LanguageFormController Controller { get; }
    public IList<CultureInfo> Items { get; set; }
}
