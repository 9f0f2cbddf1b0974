// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Core.ConditionalFormatting;

public class Format : Freezable
{
    public Brush Background { get; set; }

    protected override Freezable CreateInstanceCore() => new Format();
}
