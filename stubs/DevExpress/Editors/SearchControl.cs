// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors;

public class SearchControl : Control
{
    public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register(nameof(SearchText), typeof(string), typeof(SearchControl),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    public string SearchText { get => (string)GetValue(SearchTextProperty); set => SetValue(SearchTextProperty, value); }
}
