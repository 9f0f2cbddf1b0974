using System.Windows;

namespace CYLATRO.Wawi.Style.Behaviors;

/// <summary>
/// The data-context behaviour base under the name the style library's callers import; the logic
/// is CYLATRO.Framework.UI.WPF.Behaviors.BehaviorWithDataContextBase.
/// </summary>
public abstract class BehaviorWithDataContextBase<T, TContext> : CYLATRO.Framework.UI.WPF.Behaviors.BehaviorWithDataContextBase<T, TContext>
    where T : DependencyObject
    where TContext : class
{
}
