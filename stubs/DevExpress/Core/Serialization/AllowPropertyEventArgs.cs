// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.ComponentModel;
using System.Windows;

namespace DevExpress.Xpf.Core.Serialization;

public delegate void AllowPropertyEventHandler(object sender, AllowPropertyEventArgs e);

public class AllowPropertyEventArgs : RoutedEventArgs
{
    public PropertyDescriptor Property { get; set; }
    public bool Allow { get; set; } = true;
}
