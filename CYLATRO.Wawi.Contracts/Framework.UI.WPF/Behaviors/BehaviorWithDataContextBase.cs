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
    public TContext AssociatedDataContext { get; private set; }

    protected override void SubscribeForEvents(T associatedObject)
    {
        base.SubscribeForEvents(associatedObject);
        RegisterForEvents(associatedObject);
        if (associatedObject is FrameworkElement element)
        {
            element.DataContextChanged += OnElementDataContextChanged;
            SetDataContext(element.DataContext as TContext);
        }
    }

    protected override void UnsubscribeFromEvents(T associatedObject)
    {
        if (associatedObject is FrameworkElement element)
        {
            element.DataContextChanged -= OnElementDataContextChanged;
        }

        SetDataContext(null);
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
        SetDataContext(e.NewValue as TContext);
    }

    private void SetDataContext(TContext context)
    {
        if (ReferenceEquals(context, AssociatedDataContext))
        {
            return;
        }

        var old = AssociatedDataContext;
        AssociatedDataContext = null;
        if (old != null)
        {
            OnDataContextDetached(old);
        }

        AssociatedDataContext = context;
        if (context != null)
        {
            OnDataContextAttached(context);
        }
    }
}
