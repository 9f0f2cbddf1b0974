using System.Windows;
using DevExpress.Mvvm.UI.Interactivity;

namespace CYLATRO.Framework.UI.WPF.Behaviors;

/// <summary>
/// Base of the program's behaviours: OnFirstHookUp runs on the first attach, SubscribeForEvents
/// on every attach and UnsubscribeFromEvents on every detach.
/// </summary>
public abstract class BehaviorBase<T> : Behavior<T>
    where T : DependencyObject
{
    private bool _hookedUp;

    protected override void OnAttached()
    {
        base.OnAttached();
        if (!_hookedUp)
        {
            _hookedUp = true;
            OnFirstHookUp(AssociatedObject);
        }

        SubscribeForEvents(AssociatedObject);
    }

    protected override void OnDetaching()
    {
        UnsubscribeFromEvents(AssociatedObject);
        base.OnDetaching();
    }

    protected virtual void OnFirstHookUp(T associatedObject)
    {
    }

    protected virtual void SubscribeForEvents(T associatedObject)
    {
    }

    protected virtual void UnsubscribeFromEvents(T associatedObject)
    {
    }
}
