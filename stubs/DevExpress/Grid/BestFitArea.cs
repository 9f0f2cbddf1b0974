// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid;

[Flags]
public enum BestFitArea
{
    None = 0,
    Header = 1,
    Rows = 2,
    TotalSummary = 4,
    GroupSummary = 8,
    All = Header | Rows | TotalSummary | GroupSummary
}
