/*
 * A collection of ColumnMapping with a Count. It can be indexed by a reflection PropertyInfo, a
 * domain IPropertyInfo or a column name, and GetForProperty looks an entry up by property name.
 */
using System.Collections.Generic;
using System.Reflection;
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Mapping
{
    public interface IColumnMappingCollection: IEnumerable<ColumnMapping>
    {
        ColumnMapping this[PropertyInfo propertyInfo] { get; }
        ColumnMapping this[IPropertyInfo propertyInfo] { get; }
        ColumnMapping this[string columnName] { get; }

        ColumnMapping GetForProperty(string propertyName);
        int Count { get; }
    }
}
