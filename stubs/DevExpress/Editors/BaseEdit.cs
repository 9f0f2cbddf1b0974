// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors;

/// <summary>Base of the editors: the edited value and its change event.</summary>
public class BaseEdit : Control
{
    public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register(nameof(EditValue), typeof(object), typeof(BaseEdit),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
            (d, e) => ((BaseEdit)d).EditValueChanged?.Invoke(d, new EditValueChangedEventArgs(e.OldValue, e.NewValue))));

    public object EditValue { get => GetValue(EditValueProperty); set => SetValue(EditValueProperty, value); }
    public bool IsEditorActive { get; protected set; }
    public EditMode EditMode { get; set; }

    public event EditValueChangedEventHandler EditValueChanged;
}
