using System.Windows;

namespace CYLATRO.Framework.UI.WPF.Behaviors;

/// <summary>
/// Subscribes to an event by name without the source keeping the subscriber alive.
/// </summary>
public static class WeakEventExtensions
{
    public static void WeakSubscribe<TSource, TEventArgs>(this TSource source, string eventName, EventHandler<TEventArgs> handler)
        where TEventArgs : EventArgs
        => WeakEventManager<TSource, TEventArgs>.AddHandler(source, eventName, handler);

    public static void WeakUnsubscribe<TSource, TEventArgs>(this TSource source, string eventName, EventHandler<TEventArgs> handler)
        where TEventArgs : EventArgs
        => WeakEventManager<TSource, TEventArgs>.RemoveHandler(source, eventName, handler);

    public static void WeakSubscribe<TSource>(this TSource source, string eventName, EventHandler<EventArgs> handler)
        => WeakEventManager<TSource, EventArgs>.AddHandler(source, eventName, handler);

    public static void WeakUnsubscribe<TSource>(this TSource source, string eventName, EventHandler<EventArgs> handler)
        => WeakEventManager<TSource, EventArgs>.RemoveHandler(source, eventName, handler);
}
