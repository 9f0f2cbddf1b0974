// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;
using System.Windows.Input;

namespace DevExpress.Xpf.Bars;

/// <summary>A menu or ribbon entry; it can also be added to a menu's customizations.</summary>
public abstract class BarItem : FrameworkContentElement, IBarManagerControllerAction
{
    public static readonly DependencyProperty ContentProperty = DependencyProperty.Register(nameof(Content), typeof(object), typeof(BarItem));
    public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(BarItem));
    public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(BarItem));

    public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
    public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
    public DataTemplate ContentTemplate { get; set; }
    public KeyGesture KeyGesture { get; set; }
    public string BarItemName { get; set; }

    public event ItemClickEventHandler ItemClick;
}
