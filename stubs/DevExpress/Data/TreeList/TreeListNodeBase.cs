// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Data.TreeList;

public abstract class TreeListNodeBase
{
    public object Content { get; set; }
}
