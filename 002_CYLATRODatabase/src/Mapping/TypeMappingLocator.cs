/*
 * Process-wide cache holding one TypeMapping per type. GetFor builds a mapping on the first
 * request and reuses it afterwards. The lock covers both the lookup and the construction, so
 * concurrent first calls for a type build it only once, while requests for other types wait in the
 * meantime.
 */
using System;
using System.Collections.Generic;

namespace CYLATRO.Database.Mapping
{
    public class TypeMappingLocator
    {
        public static readonly TypeMappingLocator Instance = new TypeMappingLocator();
        private readonly Dictionary<Type, TypeMapping> _mappings = new Dictionary<Type, TypeMapping>();

        private TypeMappingLocator()
        {
        }

        public TypeMapping GetFor<T>()
        {
            return GetFor(typeof(T));
        }

        public TypeMapping GetFor(Type type)
        {
            lock (_mappings)
            {
                if (!_mappings.TryGetValue(type, out var ret))
                {
                    ret = new TypeMapping(type);
                    _mappings[type] = ret;
                }

                return ret;
            }
        }
    }
}
