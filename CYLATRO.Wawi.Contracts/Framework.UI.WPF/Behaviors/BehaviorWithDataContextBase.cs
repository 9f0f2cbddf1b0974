/*
 * Base for behaviours that work against a typed view model. On each attach it subscribes to the
 * element's DataContextChanged and hands the current context to a DataContextTracker, which calls
 * the subclass hooks. On detach it unsubscribes and clears the tracker, so the last context is
 * reported as detached.
 */
using System.Windows;

namespace CYLATRO.Framework.UI.WPF.Behaviors;

/// <summary>
/// Behaviour that follows the data context of its element: OnDataContextAttached runs when a
/// context of type TContext arrives (also on attach), OnDataContextDetached when it goes.
/// RegisterForEvents/UnregisterFromEvents run with the element on attach and detach.
/// </summary>
public abstract class BehaviorWithDataContextBase<T, TContext> : BehaviorBase<T>
    where T : DependencyObject
    where TContext : class
{
    private readonly DataContextTracker<TContext> _dataContext;

    protected BehaviorWithDataContextBase()
    {
        _dataContext = new DataContextTracker<TContext>(c => OnDataContextAttached(c), c => OnDataContextDetached(c));
    }

    public TContext AssociatedDataContext => _dataContext.Current;

    protected override void SubscribeForEvents(T associatedObject)
    {
        base.SubscribeForEvents(associatedObject);
        RegisterForEvents(associatedObject);
        if (associatedObject is FrameworkElement element)
        {
            element.DataContextChanged += OnElementDataContextChanged;
            // Reports a context that is already set right away, since DataContextChanged only
            // fires for later changes. Elements that are not a FrameworkElement never get a
            // context.
            _dataContext.Set(element.DataContext);
        }
    }

    protected override void UnsubscribeFromEvents(T associatedObject)
    {
        if (associatedObject is FrameworkElement element)
        {
            element.DataContextChanged -= OnElementDataContextChanged;
        }

        // Set(null) makes the tracker call OnDataContextDetached before UnregisterFromEvents runs,
        // the reverse of the attach order.
        _dataContext.Set(null);
        UnregisterFromEvents(associatedObject);
        base.UnsubscribeFromEvents(associatedObject);
    }

    protected virtual void RegisterForEvents(T control)
    {
    }

    protected virtual void UnregisterFromEvents(T control)
    {
    }

    protected abstract void OnDataContextAttached(TContext attachedContext);

    protected abstract void OnDataContextDetached(TContext detachedContext);

    private void OnElementDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        _dataContext.Set(e.NewValue);
    }
}
