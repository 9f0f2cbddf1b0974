/*
 * Subscribes to events by name through reflection. Subscribe looks up the EventInfo, creates a
 * WeakEventForwarder that compiles a delegate of the event's exact handler type and adds it to the
 * source, and stores the forwarder in a shared list. Unsubscribe finds forwarders that match on
 * source, event name, method and target, and removes their delegates from the source. The source
 * and the handler's target are referenced weakly; a static handler is held strongly.
 */
using System.Reflection;

namespace CYLATRO.Framework.UI.WPF.Behaviors;

/// <summary>
/// Subscribes to an event by name without the source keeping the subscriber alive: the source
/// holds a small forwarder that reaches the handler's target through a weak reference and
/// unsubscribes itself once the target is collected.
/// </summary>
public static class WeakEventExtensions
{
    /// <summary>
    /// Guarded by a lock in Subscribe and in Unsubscribe. Dead forwarders are pruned only when a
    /// new subscription is added.
    /// </summary>
    private static readonly List<WeakEventForwarder> _forwarders = new();

    public static void WeakSubscribe<TSource, TEventArgs>(this TSource source, string eventName, EventHandler<TEventArgs> handler)
        => Subscribe(source, typeof(TSource), eventName, handler);

    public static void WeakUnsubscribe<TSource, TEventArgs>(this TSource source, string eventName, EventHandler<TEventArgs> handler)
        => Unsubscribe(source, eventName, handler);

    public static void WeakSubscribe<TSource>(this TSource source, string eventName, Delegate handler)
        => Subscribe(source, typeof(TSource), eventName, handler);

    public static void WeakUnsubscribe<TSource>(this TSource source, string eventName, Delegate handler)
        => Unsubscribe(source, eventName, handler);

    /// <summary>
    /// For events of any handler type taking (sender, TEventArgs), named with the event argument type.
    /// </summary>
    public static void WeakSubscribe<TEventArgs>(this object source, string eventName, EventHandler<TEventArgs> handler)
        => Subscribe(source, source.GetType(), eventName, handler);

    public static void WeakUnsubscribe<TEventArgs>(this object source, string eventName, EventHandler<TEventArgs> handler)
        => Unsubscribe(source, eventName, handler);

    private static void Subscribe(object source, Type declaredType, string eventName, Delegate handler)
    {
        ArgumentNullException.ThrowIfNull(source);
        ArgumentNullException.ThrowIfNull(handler);
        // declaredType is the compile-time type, or the runtime type for the object overloads; a
        // name that is found nowhere throws ArgumentException before anything is subscribed.
        var eventInfo = FindEvent(declaredType, source.GetType(), eventName)
                        ?? throw new ArgumentException($"{declaredType.Name} has no event {eventName}.", nameof(eventName));
        var forwarder = new WeakEventForwarder(source, eventInfo, handler);
        lock (_forwarders)
        {
            // IsAlive is false once the source or the handler's target has been collected.
            _forwarders.RemoveAll(x => !x.IsAlive);
            _forwarders.Add(forwarder);
        }
    }

    private static void Unsubscribe(object source, string eventName, Delegate handler)
    {
        if (source == null || handler == null)
        {
            return;
        }

        lock (_forwarders)
        {
            // ToList copies the matches so that removing from _forwarders does not break the
            // enumeration; the same handler subscribed twice is removed in both places.
            foreach (var forwarder in _forwarders.Where(x => x.Matches(source, eventName, handler)).ToList())
            {
                forwarder.Detach();
                _forwarders.Remove(forwarder);
            }
        }
    }

    private static EventInfo FindEvent(Type declaredType, Type runtimeType, string eventName)
    {
        // Looks on the declared type first, then on its interfaces (Type.GetEvent on an interface
        // type does not search its base interfaces), and finally on the runtime type.
        return declaredType.GetEvent(eventName)
               ?? declaredType.GetInterfaces().Select(i => i.GetEvent(eventName)).FirstOrDefault(e => e != null)
               ?? runtimeType.GetEvent(eventName);
    }

    private sealed class WeakEventForwarder
    {
        /// <summary>
        /// Forward is private, so NonPublic is needed to find it.
        /// </summary>
        private static readonly MethodInfo _forwardMethod = typeof(WeakEventForwarder).GetMethod(nameof(Forward), BindingFlags.Instance | BindingFlags.NonPublic);
        private readonly WeakReference _source;
        private readonly EventInfo _eventInfo;
        private readonly WeakReference _target;
        private readonly MethodInfo _method;
        private readonly Delegate _staticHandler;
        private readonly Delegate _forwarder;

        public WeakEventForwarder(object source, EventInfo eventInfo, Delegate handler)
        {
            _source = new WeakReference(source);
            _eventInfo = eventInfo;
            _method = handler.Method;
            // A static method has no target to hold weakly, so the delegate itself is kept.
            if (handler.Target == null)
            {
                _staticHandler = handler;
            }
            else
            {
                _target = new WeakReference(handler.Target);
            }

            // The compiled lambda has the event's own delegate type, so AddEventHandler accepts it
            // for any two-parameter handler. For EventHandler<EventArgs> it becomes (object
            // sender, EventArgs e) => this.Forward((object)sender, (object)e).
            var parameters = eventInfo.EventHandlerType!.GetMethod("Invoke")!.GetParameters();
            var sender = System.Linq.Expressions.Expression.Parameter(parameters[0].ParameterType, "sender");
            var args = System.Linq.Expressions.Expression.Parameter(parameters[1].ParameterType, "e");
            var body = System.Linq.Expressions.Expression.Call(
                System.Linq.Expressions.Expression.Constant(this),
                _forwardMethod,
                System.Linq.Expressions.Expression.Convert(sender, typeof(object)),
                System.Linq.Expressions.Expression.Convert(args, typeof(object)));
            // Constant(this) makes the source's invocation list keep this forwarder alive, while
            // the forwarder reaches the handler's target only through a weak reference.
            _forwarder = System.Linq.Expressions.Expression.Lambda(eventInfo.EventHandlerType, body, sender, args).Compile();
            eventInfo.AddEventHandler(source, _forwarder);
        }

        /// <summary>
        /// _target is null only for static handlers, so the second operand is read only when
        /// _staticHandler is null.
        /// </summary>
        public bool IsAlive => _source.IsAlive && (_staticHandler != null || _target.IsAlive);

        public bool Matches(object source, string eventName, Delegate handler)
        {
            // For static handlers both _target and handler.Target are null, so
            // ReferenceEquals(null, null) is true and they match on source, event name and method
            // alone.
            return ReferenceEquals(_source.Target, source)
                   && _eventInfo.Name == eventName
                   && _method == handler.Method
                   && ReferenceEquals(_target?.Target, handler.Target);
        }

        public void Detach()
        {
            var source = _source.Target;
            if (source != null)
            {
                _eventInfo.RemoveEventHandler(source, _forwarder);
            }
        }

        /// <summary>
        /// Arguments arrive as object, so both paths call the handler through reflection.
        /// </summary>
        private void Forward(object sender, object e)
        {
            if (_staticHandler != null)
            {
                _staticHandler.DynamicInvoke(sender, e);
                return;
            }

            var target = _target.Target;
            if (target == null)
            {
                // The target has been collected, so the forwarder removes itself from the source
                // the next time the event is raised.
                Detach();
                return;
            }

            // Exceptions from the handler come out wrapped in TargetInvocationException, as with
            // any call through MethodInfo.Invoke.
            _method.Invoke(target, new[] { sender, e });
        }
    }
}
