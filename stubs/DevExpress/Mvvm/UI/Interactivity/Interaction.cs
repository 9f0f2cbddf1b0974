// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Collections.ObjectModel;
using System.Windows;

namespace DevExpress.Mvvm.UI.Interactivity;

/// <summary>The behaviours attached to an object.</summary>
public static class Interaction
{
    public static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached("Behaviors", typeof(Collection<Behavior>), typeof(Interaction));

    public static Collection<Behavior> GetBehaviors(DependencyObject d)
    {
        if (d.GetValue(BehaviorsProperty) is not Collection<Behavior> behaviors)
        {
            behaviors = new Collection<Behavior>();
            d.SetValue(BehaviorsProperty, behaviors);
        }
        return behaviors;
    }
}
