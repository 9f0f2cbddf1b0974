// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid;

public enum GridMenuType
{
    Column,
    RowCell,
    GroupPanel,
    TotalSummary,
    GroupSummary,
    FixedTotalSummary
}
