/*
 * Looks up a type's column mappings by reflected property, by IPropertyInfo or by column name,
 * where lookups may return null when nothing matches, and reports how many mappings exist.
 */
using System.Collections.Generic;
using System.Reflection;
using JetBrains.Annotations;
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Mapping
{
    public interface ITypeColumnMappingCollection
    {
        [CanBeNull]
        ColumnMapping GetMapping(PropertyInfo propertyInfo);

        [CanBeNull]
        ColumnMapping GetMapping(IPropertyInfo propertyInfo);

        [CanBeNull]
        ColumnMapping GetMapping(string columnName);

        IEnumerable<ColumnMapping> GetMappings();

        int Count { get; }
    }
}
