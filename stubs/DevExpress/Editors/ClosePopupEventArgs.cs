// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Editors;

public delegate void ClosePopupEventHandler(object sender, ClosePopupEventArgs e);

public class ClosePopupEventArgs : RoutedEventArgs
{
    public PopupCloseMode CloseMode { get; set; }
    public object EditValue { get; set; }
}
