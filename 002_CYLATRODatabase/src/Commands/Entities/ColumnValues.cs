/*
 * Builds a table-qualified list of column/value pairs, which command builders turn into WHERE
 * conditions and parameters. When no TypeMapping is passed, the two internal factories resolve one
 * for the item's runtime type. They then pair column names with values, taken either from the key
 * columns through a serializer or from chosen properties directly. The constructor copies the
 * sequence into a list, so these lazy pairings are evaluated once, when the object is built.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using cylatroTools.Serialization.Data;

using CYLATRO.Database.Mapping;
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Commands.Entities
{
    public class ColumnValues : IColumnValues
    {
        private readonly string _qualifiedTableName;
        private readonly IList<IDbValue> _values;

        /// <summary>
        /// ToList forces the Zip or Select from the factories to run here. Property values are
        /// therefore read at construction, and every enumeration returns the same list.
        /// </summary>
        protected internal ColumnValues(string qualifiedTableName, IEnumerable<IDbValue> values)
        {
            _qualifiedTableName = qualifiedTableName;
            _values = values.ToList();
        }

        public string QualifiedTableName => _qualifiedTableName;

        public static ColumnValues Create(string tableName, IDbValue[] columnValues)
        {
            return new ColumnValues(tableName, columnValues);
        }

        internal static ColumnValues CreateByIdentity(object item, TypeMapping mapper = null)
        {
            if (mapper == null)
            {
                mapper = TypeMappingLocator.Instance.GetFor(item.GetType());
            }

            var keyNames = mapper.KeyColumns.Select(mapping => mapping.Column.ColumnName).ToList();
            var keySerializer = DataSerializationHandlerLocator.Instance.GetFor(item.GetType(), mapper.KeyColumns.Select(mapping => mapping.Property.Name).ToArray());

            var keyValues = new object[keySerializer.Count];
            keySerializer.Serialize(item, keyValues);

            // Zip pairs names and serialized values by position, so key column order and
            // serializer property order must match; the shorter sequence limits the count.
            return new ColumnValues(mapper.QualifiedTableName, keyNames.Zip(keyValues, DbValue.Create));
        }

        internal static ColumnValues CreateByProperties(object item, IEnumerable<IPropertyInfo> properties, TypeMapping mapper = null)
        {
            if (mapper == null)
            {
                mapper = TypeMappingLocator.Instance.GetFor(item.GetType());
            }

            return new ColumnValues(mapper.QualifiedTableName, properties.Select(property =>
            {
                var columnMapping = mapper.ColumnMappings[property];
                // A property with no column mapping falls back to its own property name as the
                // column name.
                return DbValue.Create(columnMapping == null ? property.Name : columnMapping.Column.ColumnName, property.GetValue(item));
            }));
        }

        public IEnumerator<IDbValue> GetEnumerator()
        {
            return _values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
