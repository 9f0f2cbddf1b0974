// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows.Input;

namespace DevExpress.Xpf.RichEdit;

public class RichEditCommandProvider
{
    public ICommand Print { get; set; }
}
