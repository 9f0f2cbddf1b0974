// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Mvvm.UI.Interactivity;

/// <summary>A behaviour attached to an object of type T.</summary>
public abstract class Behavior<T> : Behavior where T : DependencyObject
{
    public T AssociatedObject { get; private set; }

    public bool IsAttached => AssociatedObject != null;

    public void Attach(T associatedObject)
    {
        AssociatedObject = associatedObject;
        OnAttached();
    }

    public void Detach()
    {
        OnDetaching();
        AssociatedObject = null;
    }

    protected virtual void OnAttached() { }
    protected virtual void OnDetaching() { }
}
