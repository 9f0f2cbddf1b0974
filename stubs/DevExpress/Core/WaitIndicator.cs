// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Core;

public class WaitIndicator : ContentControl
{
    public static readonly DependencyProperty DeferedVisibilityProperty = DependencyProperty.Register(nameof(DeferedVisibility), typeof(bool), typeof(WaitIndicator));

    public bool DeferedVisibility { get => (bool)GetValue(DeferedVisibilityProperty); set => SetValue(DeferedVisibilityProperty, value); }
}
