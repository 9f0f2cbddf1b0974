/*
 * Each method forwards its arguments unchanged to the framework's BehaviorExtensions, so callers
 * that import the style namespace can attach and detach behaviours without referencing the
 * framework namespace.
 */
using System.Windows;
using CYLATRO.Framework.UI.WPF.Behaviors.Extensions;
using DevExpress.Mvvm.UI.Interactivity;

namespace CYLATRO.Wawi.Style.Extensions;

/// <summary>
/// Attaching behaviours under the name the style library's callers import; the logic is
/// CYLATRO.Framework.UI.WPF.Behaviors.Extensions.BehaviorExtensions.
/// </summary>
public static class ControlBehaviorExtensions
{
    public static void AttachBehaviorToControl(this DependencyObject control, Behavior behavior)
        => BehaviorExtensions.AttachBehaviorToControl(control, behavior);

    /// <summary>
    /// Use this form when the behaviour type is known at compile time; the overload taking a Type
    /// serves callers that only learn it at run time.
    /// </summary>
    public static void DetachBehaviorFromControl<TControl, TBehavior>(this TControl control)
        where TControl : DependencyObject
        where TBehavior : Behavior
        => BehaviorExtensions.DetachBehaviorFromControl<TControl, TBehavior>(control);

    public static void DetachBehaviorFromControl(this DependencyObject control, Type behaviorType)
        => BehaviorExtensions.DetachBehaviorFromControl(control, behaviorType);
}
