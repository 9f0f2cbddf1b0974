using System.Windows;
using DevExpress.Mvvm.UI.Interactivity;

namespace CYLATRO.Framework.UI.WPF.Behaviors.Extensions;

public static class BehaviorExtensions
{
    /// <summary>
    /// Adds the behaviour to the control's behaviours and attaches it.
    /// </summary>
    public static void AttachBehaviorToControl(this DependencyObject control, Behavior behavior)
    {
        ArgumentNullException.ThrowIfNull(control);
        ArgumentNullException.ThrowIfNull(behavior);
        var attach = behavior.GetType().GetMethods()
            .FirstOrDefault(m => m.Name == "Attach"
                                 && m.GetParameters() is { Length: 1 } parameters
                                 && parameters[0].ParameterType.IsInstanceOfType(control))
            ?? throw new ArgumentException($"{behavior.GetType().Name} cannot be attached to {control.GetType().Name}.", nameof(behavior));
        Interaction.GetBehaviors(control).Add(behavior);
        attach.Invoke(behavior, new object[] { control });
    }

    /// <summary>
    /// Detaches and removes every behaviour of type TBehavior from the control.
    /// </summary>
    public static void DetachBehaviorFromControl<TControl, TBehavior>(this TControl control)
        where TControl : DependencyObject
        where TBehavior : Behavior
        => DetachBehaviorFromControl(control, typeof(TBehavior));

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
