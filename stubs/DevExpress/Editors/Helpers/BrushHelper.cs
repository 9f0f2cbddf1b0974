// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows.Media;

namespace DevExpress.Xpf.Editors.Helpers;

public static class BrushHelper
{
    public static SolidColorBrush ToSolidColorBrush(Brush brush) => brush as SolidColorBrush ?? new SolidColorBrush(Colors.Transparent);
}
