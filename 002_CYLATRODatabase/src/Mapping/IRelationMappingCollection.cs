/*
 * A collection of RelationMapping with a Count, indexed by a reflection PropertyInfo, a domain
 * IPropertyInfo, or a string whose parameter is named columnName.
 */
using System.Collections.Generic;

namespace CYLATRO.Database.Mapping
{
    public interface IRelationMappingCollection : IEnumerable<RelationMapping>
    {
        RelationMapping this[System.Reflection.PropertyInfo propertyInfo] { get; }
        RelationMapping this[CYLATRO.Domain.Base.IPropertyInfo propertyInfo] { get; }
        RelationMapping this[string columnName] { get; }
        int Count { get; }
    }
}
