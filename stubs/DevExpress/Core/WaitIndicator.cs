// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows.Controls;

namespace DevExpress.Xpf.Core;

public class WaitIndicator : ContentControl
{
}
