// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Editors;

public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

public class EditValueChangedEventArgs : RoutedEventArgs
{
    public EditValueChangedEventArgs(object oldValue, object newValue)
    {
        OldValue = oldValue;
        NewValue = newValue;
    }

    public object OldValue { get; }
    public object NewValue { get; }
}
