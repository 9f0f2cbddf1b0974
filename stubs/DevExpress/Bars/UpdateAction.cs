// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Bars;

public class UpdateAction : FrameworkContentElement, IBarManagerControllerAction
{
    public string ElementName { get; set; }
    public DependencyProperty Property { get; set; }
    public object Value { get; set; }
}
