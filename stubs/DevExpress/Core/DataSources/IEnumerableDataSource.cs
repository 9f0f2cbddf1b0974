// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Collections;
using System.Windows;

namespace DevExpress.Xpf.Core.DataSources;

/// <summary>Hands its items source on as <see cref="Data"/> for a grid to bind to.</summary>
public class IEnumerableDataSource : FrameworkElement
{
    public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable), typeof(IEnumerableDataSource),
        new PropertyMetadata(null, (d, e) => d.SetValue(DataProperty, e.NewValue)));
    public static readonly DependencyProperty DataProperty = DependencyProperty.Register(nameof(Data), typeof(object), typeof(IEnumerableDataSource));

    public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
    public object Data { get => GetValue(DataProperty); set => SetValue(DataProperty, value); }
}
