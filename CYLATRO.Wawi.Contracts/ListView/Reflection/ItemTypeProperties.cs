/*
 * Lists an item type's properties by reflection and, for interface item types, widens the
 * TypeDescriptor view the same way. EnsureFlattenedTypeDescriptor installs a wrapping description
 * provider once per interface; FlattenedTypes is the only shared state.
 */
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Reflection;

namespace CYLATRO.Wawi.ListView.Contracts.Reflection
{
    /// <summary>
    /// The properties of a list's item type. For an interface type these include the properties of
    /// every inherited interface, which Type.GetProperties and the TypeDescriptor leave out.
    /// </summary>
    public static class ItemTypeProperties
    {
        /// <summary>
        /// Used as a concurrent set: TryAdd succeeds for just one caller per type, so concurrent
        /// calls never register two providers.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, bool> FlattenedTypes = new();

        public static PropertyInfo[] GetAllProperties(Type type)
        {
            return GetAllProperties(type, BindingFlags.Instance | BindingFlags.Public);
        }

        public static PropertyInfo[] GetAllProperties(Type type, BindingFlags bindingFlags)
        {
            if (!type.IsInterface)
            {
                return type.GetProperties(bindingFlags);
            }

            // GetInterfaces on an interface returns every inherited interface, indirect ones
            // included, so one concatenation covers the whole hierarchy; a property name declared
            // on several of them appears once per declaration.
            return new[] { type }.Concat(type.GetInterfaces())
                .SelectMany(t => t.GetProperties(bindingFlags))
                .ToArray();
        }

        /// <summary>
        /// Makes the TypeDescriptor (which the grid binds columns through) list the inherited
        /// interface properties of an interface item type too. Registered once per type.
        /// </summary>
        public static void EnsureFlattenedTypeDescriptor(Type type)
        {
            if (type is null || !type.IsInterface || !FlattenedTypes.TryAdd(type, true))
            {
                return;
            }

            TypeDescriptor.AddProvider(new FlattenedInterfaceTypeDescriptionProvider(type), type);
        }

        private sealed class FlattenedInterfaceTypeDescriptionProvider : TypeDescriptionProvider
        {
            private readonly Type _interfaceType;

            /// <summary>
            /// The parent provider is fetched before AddProvider registers this instance, so it is
            /// the previous provider and base calls do not loop back here.
            /// </summary>
            public FlattenedInterfaceTypeDescriptionProvider(Type interfaceType)
                : base(TypeDescriptor.GetProvider(interfaceType))
            {
                _interfaceType = interfaceType;
            }

            public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
            {
                var descriptor = base.GetTypeDescriptor(objectType, instance);
                // Only the exact interface type is flattened; any other type gets the parent's
                // descriptor unchanged.
                return objectType == _interfaceType ? new FlattenedTypeDescriptor(descriptor, _interfaceType) : descriptor;
            }
        }

        private sealed class FlattenedTypeDescriptor : CustomTypeDescriptor
        {
            private readonly Type _interfaceType;

            public FlattenedTypeDescriptor(ICustomTypeDescriptor parent, Type interfaceType)
                : base(parent)
            {
                _interfaceType = interfaceType;
            }

            public override PropertyDescriptorCollection GetProperties() => GetProperties(null);

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                var properties = base.GetProperties(attributes).Cast<PropertyDescriptor>().ToList();
                foreach (var baseInterface in _interfaceType.GetInterfaces())
                {
                    foreach (PropertyDescriptor inherited in TypeDescriptor.GetProperties(baseInterface, attributes))
                    {
                        // First name wins, so a property the interface itself declares hides a
                        // same-named inherited one. Example: IB : IA, IA has Id and Name, IB has
                        // Name, giving IB.Name and IA.Id.
                        if (properties.All(p => p.Name != inherited.Name))
                        {
                            properties.Add(inherited);
                        }
                    }
                }

                // Passing true makes the returned collection read-only.
                return new PropertyDescriptorCollection(properties.ToArray(), true);
            }
        }
    }
}
