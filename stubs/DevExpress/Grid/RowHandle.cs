// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Xpf.Grid;

public class RowHandle
{
    public RowHandle(int value) => Value = value;

    public int Value { get; }
}
