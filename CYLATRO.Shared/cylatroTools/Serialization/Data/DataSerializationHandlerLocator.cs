/*
 * Keeps a list of factory registrations and a cache of built handlers. AddFor appends a
 * registration and empties the cache. GetFor first looks in the cache; on a miss it picks a
 * registration under the lock, calls its factory outside the lock and stores the result. So a
 * registration added after a lookup applies to later lookups too.
 */
using System.Collections.Concurrent;

namespace cylatroTools.Serialization.Data
{
    /// <summary>
    /// Hands out the serialization handler for a type and a list of member names: among the
    /// factories added for the type or one of its bases/interfaces, the one with the highest
    /// priority builds it (the later one on equal priority). Handlers are cached per type and names.
    /// </summary>
    public sealed class DataSerializationHandlerLocator
    {
        /// <summary>
        /// Guards _registrations only; _handlers is a concurrent dictionary and is also read and
        /// written outside this lock.
        /// </summary>
        private readonly object _sync = new object();
        private readonly List<Registration> _registrations = new List<Registration>();
        private readonly ConcurrentDictionary<string, IDataSerializationHandler> _handlers = new ConcurrentDictionary<string, IDataSerializationHandler>();

        public static DataSerializationHandlerLocator Instance { get; } = new DataSerializationHandlerLocator();

        public void AddFor<T>(Func<Type, IEnumerable<string>, IDataSerializationHandler> factory, int priority)
        {
            if (factory is null)
                throw new ArgumentNullException(nameof(factory));

            lock (_sync)
            {
                // _registrations.Count before the add becomes the order number: the first
                // registration gets 0 and the next gets 1. GetFor uses this number to prefer the
                // later one when priorities are equal.
                _registrations.Add(new Registration(typeof(T), factory, priority, _registrations.Count));
                // Emptying the cache stops a handler built by an older, lower-ranked factory from
                // still being returned once a better match exists.
                _handlers.Clear();
            }
        }

        public IDataSerializationHandler GetFor<T>(IEnumerable<string> propertyNames)
        {
            return GetFor(typeof(T), propertyNames);
        }

        public IDataSerializationHandler GetFor(Type type, IEnumerable<string> propertyNames)
        {
            if (type is null)
                throw new ArgumentNullException(nameof(type));
            if (propertyNames is null)
                throw new ArgumentNullException(nameof(propertyNames));

            // The names are read once, so the cache key and the factory both see the same
            // sequence.
            var names = propertyNames.ToArray();
            // Example: type Foo with names A and B gives Foo's assembly-qualified name followed by
            // "|A|B". The order of the names matters, so A,B and B,A are cached apart; no names
            // give the type name followed by "|".
            var key = type.AssemblyQualifiedName + "|" + string.Join("|", names);
            if (_handlers.TryGetValue(key, out var handler))
                return handler;

            Registration registration;
            lock (_sync)
            {
                // Example: a class implementing IFoo matches both an object registration with
                // priority 0 and an IFoo registration with priority 5; the IFoo one is taken.
                registration = _registrations.Where(r => r.Type.IsAssignableFrom(type))
                                             .OrderByDescending(r => r.Priority)
                                             .ThenByDescending(r => r.Order)
                                             .FirstOrDefault();
            }

            if (registration is null)
                throw new InvalidOperationException($"Für den Typ {type.FullName} ist kein Serialisierungs-Handler registriert.");

            // Two threads missing the same key may both call the factory here; the handler written
            // last stays in the cache.
            handler = registration.Factory(type, names);
            _handlers[key] = handler;
            return handler;
        }

        private sealed class Registration
        {
            public Registration(Type type, Func<Type, IEnumerable<string>, IDataSerializationHandler> factory, int priority, int order)
            {
                Type = type;
                Factory = factory;
                Priority = priority;
                Order = order;
            }

            public Type Type { get; }

            public Func<Type, IEnumerable<string>, IDataSerializationHandler> Factory { get; }

            public int Priority { get; }

            public int Order { get; }
        }
    }
}
