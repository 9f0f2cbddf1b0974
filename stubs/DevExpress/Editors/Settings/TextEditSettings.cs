// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows.Data;

namespace DevExpress.Xpf.Editors.Settings;

public class TextEditSettings : BaseEditSettings
{
    public IValueConverter DisplayTextConverter { get; set; }
}
