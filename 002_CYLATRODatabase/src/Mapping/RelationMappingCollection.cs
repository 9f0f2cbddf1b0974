/*
 * Indexes a type's relation mappings by member and by relation full name, the latter
 * case-insensitively. Lookups return null when nothing matches.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CYLATRO.Database.Annotations;
using CYLATRO.Domain.Base;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Database.Mapping
{
    [System.Diagnostics.DebuggerDisplay("Count = {Count}")]
    internal sealed class RelationMappingCollection : IRelationMappingCollection
    {
        private readonly Dictionary<string, RelationMapping> _relationMappings;
        private readonly Dictionary<IPropertyInfo, RelationMapping> _propertyMappings;

        /// <summary>
        /// Construction throws ArgumentException when two mappings share a member, or when their
        /// full names differ only in case.
        /// </summary>
        public RelationMappingCollection(List<RelationMapping> relationMappings)
        {
            _propertyMappings = relationMappings.ToDictionary(mapping => mapping.Property, mapping => mapping);
            _relationMappings = relationMappings.ToDictionary(
                mapping => mapping.Relation.FullName,
                mapping => mapping,
                System.StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Counted from the member dictionary, which holds the same mappings as the full-name
        /// dictionary.
        /// </summary>
        public int Count => _propertyMappings.Count;

        public RelationMapping this[PropertyInfo propertyInfo] => this[new RealPropertyInfo(propertyInfo, null)];

        public RelationMapping this[IPropertyInfo propertyInfo]
        {
            get
            {
                if (!_propertyMappings.TryGetValue(propertyInfo, out var ret))
                {
                    return null;
                }

                return ret;
            }
        }

        /// <summary>
        /// Despite the parameter name, the key is the relation's full name, such as Order.Customer
        /// for a nested relation.
        /// </summary>
        public RelationMapping this[string columnName]
        {
            get
            {
                if (!_relationMappings.TryGetValue(columnName, out var ret))
                {
                    return null;
                }

                return ret;
            }
        }

        /// <summary>
        /// Enumerates the values of the full-name dictionary, which yields each mapping once.
        /// </summary>
        public IEnumerator<RelationMapping> GetEnumerator()
        {
            return _relationMappings.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
