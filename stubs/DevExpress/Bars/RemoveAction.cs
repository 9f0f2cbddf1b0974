// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Bars;

public class RemoveAction : FrameworkContentElement, IBarManagerControllerAction
{
    public string ElementName { get; set; }
}
