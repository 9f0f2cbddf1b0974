// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Core.Serialization;

public delegate void XtraShouldSerializeCollectionItemEventHandler(object sender, XtraShouldSerailizeCollectionItemEventArgs e);

public class XtraShouldSerailizeCollectionItemEventArgs : RoutedEventArgs
{
    public bool ShouldSerailize { get; set; } = true;
}
