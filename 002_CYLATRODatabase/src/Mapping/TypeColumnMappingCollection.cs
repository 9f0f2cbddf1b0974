/*
 * Builds the column mappings for a type by reflecting over its instance properties and fields,
 * base classes included, and follows relation columns into the related types up to a depth limit.
 * The constructor fills a map keyed by member info, then copies each mapping into a map keyed by
 * column name, so both kinds of lookup see the same mappings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using CYLATRO.Database.Annotations;
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Mapping
{
    [DebuggerDisplay("Count = {Count}")]
    internal sealed class TypeColumnMappingCollection : ITypeColumnMappingCollection
    {
        [NotNull]
        private readonly Dictionary<string, ColumnMapping> _columnMappings;
        [NotNull]
        private readonly Dictionary<IPropertyInfo, ColumnMapping> _propertyMappings;

        public TypeColumnMappingCollection([NotNull] Type type)
        {
            // Column names compare case-insensitively, so two mappings whose column names differ
            // only in case make the Add below throw.
            _columnMappings = new Dictionary<string, ColumnMapping>(StringComparer.OrdinalIgnoreCase);
            _propertyMappings = new Dictionary<IPropertyInfo, ColumnMapping>();
            GetProperties(type);
            foreach (var columnMapping in _propertyMappings.Values)
            {
                _columnMappings.Add(columnMapping.Column.ColumnName, columnMapping);
            }
        }

        public int Count => _propertyMappings.Count;

        [CanBeNull]
        public ColumnMapping GetMapping(PropertyInfo propertyInfo)
        {
            return GetMapping(new RealPropertyInfo(propertyInfo, null));
        }

        [CanBeNull]
        public ColumnMapping GetMapping(IPropertyInfo propertyInfo)
        {
            return _propertyMappings.TryGetValue(propertyInfo, out var mapping) ? mapping : null;
        }

        [CanBeNull]
        public ColumnMapping GetMapping(string columnName)
        {
            return _columnMappings.TryGetValue(columnName, out var mapping) ? mapping : null;
        }

        public IEnumerable<ColumnMapping> GetMappings()
        {
            return _columnMappings.Values;
        }

        public void GetProperties([NotNull] Type type)
        {
            // Starts at the root with no parent and an effectively unlimited depth, which only
            // relation MaxDepth values narrow.
            GetProperties(null, type, int.MaxValue);
        }

        private void GetProperties([CanBeNull] IPropertyInfo parent, [CanBeNull] Type type, int maxDepth)
        {
            if (maxDepth <= 0)
            {
                return;
            }

            while (type != null)
            {
                foreach (var member in type
                    .GetMembers(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance |
                                BindingFlags.DeclaredOnly)
                    .Where(member =>
                        (member.MemberType == MemberTypes.Property || member.MemberType == MemberTypes.Field) &&
                        !member.IsDefined(typeof(CompilerGeneratedAttribute))))
                {
                    // Fields get a FieldPropertyInfo wrapper so both kinds share the IPropertyInfo
                    // shape; the parent links a nested member to the relation that led to it.
                    var propInfo = member.MemberType != MemberTypes.Property
                        ? new FieldPropertyInfo((FieldInfo)member, parent)
                        : (IPropertyInfo)new RealPropertyInfo((PropertyInfo)member, parent);
                    var columnMapping = ColumnMapping.Create(type, propInfo, null, 0);
                    // Members for which Create yields null stay unmapped, and a member that is
                    // already present is neither added nor followed again.
                    if (columnMapping != null && !_propertyMappings.ContainsKey(propInfo))
                    {
                        _propertyMappings.Add(propInfo, columnMapping);

                        if (columnMapping.Column is RelationInfo columnRelationInfo)
                        {
                            // From the root, a relation with MaxDepth 2 passes 2; a relation
                            // inside it with MaxDepth 5 passes min(5, 1) = 1; one level further
                            // passes 0, which returns at once.
                            var depth = Math.Min(columnRelationInfo.MaxDepth, maxDepth - 1);
                            GetProperties(propInfo, propInfo.PropertyType, depth);
                        }
                    }
                }

                type = type.BaseType;
            }
        }
    }
}
