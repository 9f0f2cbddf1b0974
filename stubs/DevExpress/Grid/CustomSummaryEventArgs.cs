// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.Data;

namespace DevExpress.Xpf.Grid;

public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

public class CustomSummaryEventArgs : EventArgs
{
    public object Item { get; set; }
    public CustomSummaryProcess SummaryProcess { get; set; }
    public object TotalValue { get; set; }
    public bool TotalValueReady { get; set; }
}
