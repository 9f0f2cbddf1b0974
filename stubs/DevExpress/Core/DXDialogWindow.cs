// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Core;

public class DXDialogWindow : Window
{
    public void InheritTheme(FrameworkElement source)
    {
    }
}
