using System.Windows;

namespace CYLATRO.Wawi.Style.Behaviors;

/// <summary>
/// The behaviour base under the name the style library's callers import; the logic is
/// CYLATRO.Framework.UI.WPF.Behaviors.BehaviorBase.
/// </summary>
public abstract class BehaviorBase<T> : CYLATRO.Framework.UI.WPF.Behaviors.BehaviorBase<T>
    where T : DependencyObject
{
}
