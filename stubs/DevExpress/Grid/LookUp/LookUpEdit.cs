// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.Grid.LookUp;

public class LookUpEdit : LookUpEditBase
{
}
