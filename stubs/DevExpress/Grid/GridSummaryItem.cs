// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;
using DevExpress.Data;

namespace DevExpress.Xpf.Grid;

public class GridSummaryItem : FrameworkContentElement
{
    public SummaryItemType SummaryType { get; set; }
    public GridSummaryItemAlignment Alignment { get; set; }
    public bool Visible { get; set; } = true;
    public string DisplayFormat { get; set; }
}
