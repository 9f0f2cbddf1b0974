// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.LayoutControl;

/// <summary>Arranges its children in a row or column (a plain stack here).</summary>
public class LayoutGroup : StackPanel
{
    public static readonly DependencyProperty GroupBoxStyleProperty = DependencyProperty.Register(nameof(GroupBoxStyle), typeof(Style), typeof(LayoutGroup));
    public static readonly DependencyProperty IsCollapsedProperty = DependencyProperty.Register(nameof(IsCollapsed), typeof(bool), typeof(LayoutGroup),
        new PropertyMetadata(false, (d, e) => { if (!(bool)e.NewValue) ((LayoutGroup)d).Expanded?.Invoke(d, EventArgs.Empty); }));

    public Style GroupBoxStyle { get => (Style)GetValue(GroupBoxStyleProperty); set => SetValue(GroupBoxStyleProperty, value); }
    public bool IsCollapsed { get => (bool)GetValue(IsCollapsedProperty); set => SetValue(IsCollapsedProperty, value); }

    public event EventHandler Expanded;
}
