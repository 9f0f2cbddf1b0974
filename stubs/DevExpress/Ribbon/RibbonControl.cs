// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Ribbon;

/// <summary>
/// Only stores these four values, and nothing draws or lays out a ribbon from them, unlike the
/// DevExpress control.
/// </summary>
public class RibbonControl : Control
{
    public static readonly DependencyProperty ToolbarShowModeProperty = DependencyProperty.Register(nameof(ToolbarShowMode), typeof(RibbonQuickAccessToolbarShowMode), typeof(RibbonControl));
    public static readonly DependencyProperty ShowApplicationButtonProperty = DependencyProperty.Register(nameof(ShowApplicationButton), typeof(bool), typeof(RibbonControl));
    public static readonly DependencyProperty RibbonStyleProperty = DependencyProperty.Register(nameof(RibbonStyle), typeof(RibbonStyle), typeof(RibbonControl));
    public static readonly DependencyProperty RibbonHeaderVisibilityProperty = DependencyProperty.Register(nameof(RibbonHeaderVisibility), typeof(RibbonHeaderVisibility), typeof(RibbonControl));

    public RibbonQuickAccessToolbarShowMode ToolbarShowMode { get => (RibbonQuickAccessToolbarShowMode)GetValue(ToolbarShowModeProperty); set => SetValue(ToolbarShowModeProperty, value); }
    public bool ShowApplicationButton { get => (bool)GetValue(ShowApplicationButtonProperty); set => SetValue(ShowApplicationButtonProperty, value); }
    public RibbonStyle RibbonStyle { get => (RibbonStyle)GetValue(RibbonStyleProperty); set => SetValue(RibbonStyleProperty, value); }
    public RibbonHeaderVisibility RibbonHeaderVisibility { get => (RibbonHeaderVisibility)GetValue(RibbonHeaderVisibilityProperty); set => SetValue(RibbonHeaderVisibilityProperty, value); }
}
