using System.Windows;
using DevExpress.Mvvm.UI.Interactivity;

namespace CYLATRO.Framework.UI.WPF.Behaviors.Extensions;

public static class BehaviorExtensions
{
    /// <summary>
    /// Adds the behaviour to the control's behaviours and attaches it.
    /// </summary>
    public static void AttachBehaviorToControl<T>(this T control, Behavior<T> behavior)
        where T : DependencyObject
    {
        Interaction.GetBehaviors(control).Add(behavior);
        behavior.Attach(control);
    }

    /// <summary>
    /// Detaches and removes every behaviour of the type from the control.
    /// </summary>
    public static void DetachBehaviorFromControl(this DependencyObject control, Type behaviorType)
    {
        var behaviors = Interaction.GetBehaviors(control);
        foreach (var behavior in behaviors.Where(behaviorType.IsInstanceOfType).ToList())
        {
            behavior.GetType().GetMethod("Detach", Type.EmptyTypes)?.Invoke(behavior, null);
            behaviors.Remove(behavior);
        }
    }
}
