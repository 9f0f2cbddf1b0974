// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Collections;

namespace DevExpress.Xpf.Grid;

public interface IColumnCollection : IList
{
}
