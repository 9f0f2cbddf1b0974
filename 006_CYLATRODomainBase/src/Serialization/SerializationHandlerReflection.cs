using System;
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Domain.Base.Persistence;
using cylatroTools.Serialization.Data;

namespace CYLATRO.Domain.Base.Serialization
{
    using cylatroTools.Reflection;

    /// <summary>
    /// The purpose of this data serialization handler is to read and write properties according to their IValueAccessor
    /// </summary>
    public sealed class SerializationHandlerReflection : SerializationHandlerAccessorsBase
    {
        private SerializationHandlerReflection(Type type, IEnumerable<string> propertyNames)
            : base(propertyNames.Select(name => PropertyAccessorLocator.Get(type, name)))
        {
        }

        /// <summary>
        /// Registers for every object at the lowest priority, int.MinValue, so any more specific
        /// handler is preferred.
        /// </summary>
        public static void Register()
        {
            DataSerializationHandlerLocator.Instance.AddFor<object>(Create, int.MinValue);
        }

        private static IDataSerializationHandler Create(Type type, IEnumerable<string> propertyNames)
        {
            return new SerializationHandlerReflection(type, propertyNames);
        }
    }
}
