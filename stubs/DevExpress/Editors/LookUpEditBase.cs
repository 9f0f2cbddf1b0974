// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Editors;

/// <summary>
/// Here nothing raises ProcessNewValue or links SelectedItem to EditValue, unlike DevExpress, which
/// does both.
/// </summary>
public class LookUpEditBase : PopupBaseEdit
{
    public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(nameof(ItemsSource), typeof(object), typeof(LookUpEditBase));
    public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(LookUpEditBase),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
    public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
    public string DisplayMember { get; set; }
    public bool IsTextEditable { get; set; } = true;
    public bool AllowNullInput { get; set; }

    public event ProcessNewValueEventHandler ProcessNewValue;
}
