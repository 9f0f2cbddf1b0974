/*
 * Serialization handler registered for IVirtualPropertiesObject types that wraps every requested
 * name in an accessor falling back to virtual storage. A name with a real property is read and
 * written through that property, while a name without one becomes a fixed virtual property of the
 * object. The fixed names are passed to the object through SetFixedProperties before each
 * deserialization, and the base class then writes the values slot by slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Domain.Base.Persistence;
using cylatroTools.Serialization.Data;

namespace CYLATRO.Domain.Base.Serialization
{
    using cylatroTools.Reflection;

    public sealed class SerializationHandlerVirtualPropertiesObject : SerializationHandlerAccessorsBase
    {
        private readonly string[] _fixedProperties;

        private SerializationHandlerVirtualPropertiesObject(Type type, string[] propertyNames)
            : base(propertyNames.Select(name => new VirtualObjectPropertyAccessor(name, PropertyAccessorLocator.Get(type, name))))
        {
            // Names for which the lookup returns null have no real property; for example, names Id
            // and Extra on a type with only Id give fixed properties [Extra].
            _fixedProperties = propertyNames.Where(name => PropertyAccessorLocator.Get(type, name) == null).ToArray();
        }

        public static void Register()
        {
            DataSerializationHandlerLocator.Instance.AddFor<IVirtualPropertiesObject>(Create, int.MaxValue);
        }

        private static IDataSerializationHandler Create(Type type, IEnumerable<string> propertyNames)
        {
            return new SerializationHandlerVirtualPropertiesObject(type, propertyNames.ToArray());
        }

        protected override void DeserializeInternal<T>(T @object, object[] values)
        {
            // Done before the base writes values, so names without a real property land in fixed
            // slots rather than the free dictionary.
            if (@object is IVirtualPropertiesObject vpo)
                vpo.SetFixedProperties(_fixedProperties);
            base.DeserializeInternal(@object, values);
        }

        /// <summary>
        /// Routes one name between the real property and the object's virtual values.
        /// </summary>
        private class VirtualObjectPropertyAccessor : IValueAccessor
        {
            private readonly string _propertyName;

            private readonly IValueAccessor _realProperty;

            public VirtualObjectPropertyAccessor(string propertyName, IValueAccessor realProperty)
            {
                _propertyName = propertyName;
                _realProperty = realProperty;
            }

            /// <summary>
            /// With no real property the value type is unknown, so object is reported.
            /// </summary>
            public Type ValueType => _realProperty?.ValueType ?? typeof(object);

            /// <summary>
            /// Always readable and writable because virtual storage can hold any name.
            /// </summary>
            public bool CanRead => true;

            public bool CanWrite => true;

            public object Read(object target)
            {
                // A stored virtual value takes precedence over the real property on read.
                if (((IVirtualPropertiesObject) target).TryGetValue(_propertyName, out var value))
                    return value;

                // With neither a virtual value nor a readable real property, this returns the
                // value left by the failed TryGetValue.
                return _realProperty != null && _realProperty.CanRead ? _realProperty.Read(target) : value;
            }

            public void Write(object target, object value)
            {
                // Writing the real property and then deleting the virtual entry keeps Read, which
                // checks virtual values first, from returning an old virtual value.
                if (_realProperty != null && _realProperty.CanWrite)
                {
                    _realProperty.Write(target, value);
                    ((IVirtualPropertiesObject) target).DeleteValue(_propertyName);
                }
                else
                    ((IVirtualPropertiesObject) target).SetValue(_propertyName, value);
            }
        }
    }
}
