using System.Collections.Concurrent;
using System.Reflection;

namespace cylatroTools.Reflection
{
    /// <summary>
    /// Finds the instance property of a type by name (the most derived one wins where a property
    /// is hidden by <c>new</c>) and hands out a cached accessor for it.
    /// </summary>
    public static class PropertyAccessorLocator
    {
        private static readonly ConcurrentDictionary<(Type, string), IValueAccessor> Accessors = new();

        /// <summary>
        /// Null when the type has no property of that name.
        /// </summary>
        public static IValueAccessor Get(Type type, string propertyName)
        {
            if (type is null)
                throw new ArgumentNullException(nameof(type));
            if (propertyName is null)
                throw new ArgumentNullException(nameof(propertyName));

            return Accessors.GetOrAdd((type, propertyName), key => Find(key.Item1, key.Item2));
        }

        private static IValueAccessor Find(Type type, string propertyName)
        {
            for (var current = type; current != null; current = current.BaseType)
            {
                var property = current.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                                      .FirstOrDefault(p => p.Name == propertyName && p.GetIndexParameters().Length == 0);
                if (property != null)
                    return new PropertyAccessor(property);
            }

            return null;
        }

        private sealed class PropertyAccessor : IValueAccessor
        {
            private readonly PropertyInfo _property;

            public PropertyAccessor(PropertyInfo property)
            {
                _property = property;
            }

            public Type ValueType => _property.PropertyType;

            public bool CanRead => _property.GetMethod != null;

            public bool CanWrite => _property.SetMethod != null;

            public object Read(object target) => _property.GetValue(target);

            public void Write(object target, object value) => _property.SetValue(target, value);
        }
    }
}
