// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;
using System.Windows.Media.Animation;

namespace DevExpress.Mvvm.UI.Interactivity;

public abstract class Behavior : Animatable
{
    protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
}
