// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.Data;

namespace DevExpress.Xpf.Data;

public class AsyncServerModeGridDataController : DataControllerBase
{
    public object DataSource { get; set; }
}
