/*
 * Indexes a type's column mappings in two ways, by member and by column name, the latter
 * case-insensitively. Lookups return null when nothing matches.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Mapping
{
    [System.Diagnostics.DebuggerDisplay("Count = {Count}")]
    internal sealed class ColumnMappingCollection : IColumnMappingCollection
    {
        private readonly Dictionary<string, ColumnMapping> _columnMappings;
        private readonly Dictionary<IPropertyInfo, ColumnMapping> _propertyMappings;

        /// <summary>
        /// ToDictionary throws ArgumentException if two mappings share a member, or share a column
        /// name differing only in case, such as "Name" and "NAME".
        /// </summary>
        public ColumnMappingCollection(List<ColumnMapping> columnMappings)
        {
            _propertyMappings = columnMappings.ToDictionary(mapping => mapping.Property, mapping => mapping);
            _columnMappings = columnMappings.ToDictionary(
                mapping => mapping.Column.ColumnName,
                mapping => mapping,
                System.StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Counted from the member dictionary; both dictionaries hold the same mappings, because
        /// construction fails otherwise.
        /// </summary>
        public int Count => _propertyMappings.Count;

        public ColumnMapping this[PropertyInfo propertyInfo] => this[new RealPropertyInfo(propertyInfo, null)];

        public ColumnMapping this[IPropertyInfo propertyInfo]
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

        public ColumnMapping this[string columnName]
        {
            get
            {
                if (!_columnMappings.TryGetValue(columnName, out var ret))
                {
                    return null;
                }

                return ret;
            }
        }

        /// <summary>
        /// Does a linear scan comparing FullName exactly and case-sensitively, unlike the
        /// column-name indexer, and returns null if nothing matches.
        /// </summary>
        public ColumnMapping GetForProperty(string propertyName)
        {
            return _propertyMappings.Values.FirstOrDefault(p => p.Property.FullName == propertyName);
        }

        /// <summary>
        /// Enumerates the values of the column-keyed dictionary, which yields each mapping once.
        /// </summary>
        public IEnumerator<ColumnMapping> GetEnumerator()
        {
            return _columnMappings.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
