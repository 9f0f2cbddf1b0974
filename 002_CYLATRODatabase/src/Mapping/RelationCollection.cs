/*
 * Scans a type and its base types for instance properties and fields that carry RelationAttribute,
 * and indexes the resulting relations by name. The constructor runs the lazy scan once and stores
 * its result in a dictionary, so GetRelations only hands back stored values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CYLATRO.Database.Annotations;

namespace CYLATRO.Database.Mapping
{
    internal sealed class RelationCollection : IRelationCollection
    {
        private readonly Dictionary<string, Relation> _relations;

        public RelationCollection(Type type, TypeColumnMappingCollection columnMappings)
        {
            // Relation names must be unique across the whole hierarchy, because a second relation
            // with the same name makes ToDictionary throw.
            _relations = GetProperties(type, columnMappings)
                .ToDictionary(item => item.Name, item => item);
        }

        public IEnumerable<Relation> GetRelations()
        {
            return _relations.Values;
        }

        private static IEnumerable<Relation> GetProperties(Type type, TypeColumnMappingCollection columnMappings)
        {
            while (type != null)
            {
                foreach (var member in type.GetMembers(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance |
                                                       BindingFlags.DeclaredOnly)
                    .Where(member => member.MemberType == MemberTypes.Property || member.MemberType == MemberTypes.Field))
                {
                    var relationAttribute = member.GetCustomAttribute<RelationAttribute>();
                    if (relationAttribute != null)
                    {
                        yield return new Relation(member, relationAttribute);
                    }
                }

                // DeclaredOnly plus walking BaseType visits each class's own members, including
                // base-class private ones that a lookup on the derived type would not return.
                type = type.BaseType;
            }
        }
    }
}
