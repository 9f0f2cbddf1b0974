// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Collections.ObjectModel;

namespace DevExpress.Xpf.Bars;

public class BarItemMenuHeader : BarItem
{
    public Collection<BarItem> Items { get; } = new Collection<BarItem>();
}
