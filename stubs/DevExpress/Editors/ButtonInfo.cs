// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;
using System.Windows.Input;

namespace DevExpress.Xpf.Editors;

/// <summary>A button beside the text of a ButtonEdit.</summary>
public class ButtonInfo : FrameworkContentElement
{
    public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(ButtonInfo));
    public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(ButtonInfo));

    public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
    public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
    public GlyphKind GlyphKind { get; set; }
}
