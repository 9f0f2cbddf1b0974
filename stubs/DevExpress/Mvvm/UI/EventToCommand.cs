// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using DevExpress.Mvvm.UI.Interactivity;
using System.Windows;
using System.Windows.Input;

namespace DevExpress.Mvvm.UI;

/// <summary>Runs a command when the named event of the attached object fires.</summary>
public class EventToCommand : Behavior<DependencyObject>
{
    public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(EventToCommand));
    public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(EventToCommand));

    public string EventName { get; set; }
    public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
    public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
    public IEventArgsConverter EventArgsConverter { get; set; }
}
