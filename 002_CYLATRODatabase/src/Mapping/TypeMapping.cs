/*
 * Builds and holds what is needed to map a CLR type to a table. Table, schema and database names
 * come from class attributes, along with an optional fixed query and stored procedure mapping.
 * Column and relation mappings are gathered by walking the type's members, and nested one-to-one
 * relations are followed recursively so that their columns appear under dotted names in the same
 * collections. The escaping properties build bracketed names for SQL text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Conversion.Conversion;
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Mapping
{
    [System.Diagnostics.DebuggerDisplay("TypeMapping {Type.Name}")]
    public sealed class TypeMapping : ITypeMapping
    {
        /// <summary>
        /// Collects mappings into its own lists, so each GetMappings call needs a fresh instance.
        /// </summary>
        private class PropertiesCollector
        {
            private readonly List<ColumnMapping> _columnMappings = new List<ColumnMapping>();
            private readonly List<RelationMapping> _relationMappings = new List<RelationMapping>();

            public void GetMappings(System.Type type, out IColumnMappingCollection columnMappings, out IRelationMappingCollection relationMappings)
            {
                // Starts at depth 0, with no parent relation and no depth limit.
                GetProperties(null, type, 0, int.MaxValue);
                columnMappings = new ColumnMappingCollection(_columnMappings);
                relationMappings = new RelationMappingCollection(_relationMappings);
            }

            private void GetProperties(RelationMapping parent, System.Type type, int depth, int maxDepth)
            {
                // A limit of 0 or less stops the walk, so a relation whose MaxDepth is 0 is
                // recorded but none of its target's members are.
                if (maxDepth <= 0)
                {
                    return;
                }

                // Walks from the type up through its base types. DeclaredOnly keeps to each
                // level's own members, and compiler-generated members such as auto-property
                // backing fields are skipped.
                while (type != null)
                {
                    var propertyInfos = type.GetMembers(
                        BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic
                                                     | BindingFlags.Instance).Where(
                        member => (member.MemberType == MemberTypes.Property
                                  || member.MemberType == MemberTypes.Field)
                                 && !member.IsDefined(typeof(CompilerGeneratedAttribute)));

                    foreach (var memberInfo in propertyInfos)
                    {
                        IPropertyInfo propertyInfo = memberInfo.MemberType == MemberTypes.Property
                                  ? new RealPropertyInfo((PropertyInfo)memberInfo, parent?.Property)
                                  : new FieldPropertyInfo((FieldInfo)memberInfo, parent?.Property);

                        var col = ColumnMapping.Create(type, propertyInfo, parent, depth);
                        // Skips a member whose FullName is already mapped, so the first one found,
                        // from the most derived type, is kept.
                        if (col != null && _columnMappings.FirstOrDefault(mapping => mapping.Property.FullName.Equals(col.Property.FullName)) == null)
                        {
                            _columnMappings.Add(col);
                        }

                        var rel = RelationMapping.Create(type, propertyInfo, parent, depth);
                        if (rel != null && _relationMappings.FirstOrDefault(mapping => mapping.Property.FullName.Equals(rel.Property.FullName)) == null)
                        {
                            _relationMappings.Add(rel);
                            // Only one-to-one relations are followed; one-to-many targets are not
                            // walked here.
                            var oneToOne = rel.Relation as OneToOneRelationInfo;

                            if (oneToOne != null)
                            {
                                // The child limit is the smaller of the relation's MaxDepth and
                                // one less than the current limit. For example, MaxDepth 2 at the
                                // top gives 2; a nested relation with MaxDepth 5 then gets min(5,
                                // 1) = 1, and the level below that gets 0 and stops.
                                GetProperties(
                                    rel,
                                    propertyInfo.PropertyType,
                                    depth + 1,
                                    System.Math.Min(oneToOne.MaxDepth, maxDepth-1));
                            }
                        }
                    }

                    type = type.BaseType;
                }
            }
        }

        public TypeMapping(System.Type type)
        {
            Type = type;

            var tableAttribute = type.GetCustomAttribute<TableAttribute>(true);
            if (tableAttribute != null)
            {
                Table = tableAttribute.Name;
                Schema = tableAttribute.Schema;
            }

            // Without a TableAttribute, or with one that has no Schema, the schema falls back to
            // dbo; Table stays null without the attribute.
            if (string.IsNullOrEmpty(Schema))
            {
                Schema = "dbo";
            }

            var queryAttribute = type.GetCustomAttribute<QueryAttribute>(true);
            if (queryAttribute != null)
            {
                FixedFindAllQuery = queryAttribute.Query;
            }

            var databaseAttribute = type.GetCustomAttribute<DatabaseAttribute>(true);
            if (databaseAttribute != null)
            {
                Database = databaseAttribute.Database;
            }

            var spMappingAttribute = type.GetCustomAttribute<StoredProcedureMappingAttribute>(true);
            if (spMappingAttribute != null)
            {
                StoredProcedureMapping = new StoredProcedureMapping(
                    spMappingAttribute.CreateSpName,
                    spMappingAttribute.UpdateSpName,
                    spMappingAttribute.DeleteSpName,
                    spMappingAttribute.ParameterType,
                    spMappingAttribute.Schema);
            }

            var pc = new PropertiesCollector();
            pc.GetMappings(type, out var columnMappings, out var relationMappings);

            ColumnMappings = columnMappings;
            RelationMappings = relationMappings;
        }

        public string FixedFindAllQuery { get; }
        public System.Type Type { get; }
        public string Table { get; }
        public string Schema { get; }
        public string Database { get; }

        /// <summary>
        /// For example, Database Sales and Schema dbo give [Sales].[dbo], and without a database
        /// the result is only [dbo].
        /// </summary>
        public string EscapedSchemaWithDatabase
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Database))
                {
                    return $"[{Schema}]";
                }

                return $"[{Database}].[{Schema}]";
            }
        }

        public IStoredProcedureMapping StoredProcedureMapping { get; }
        public IColumnMappingCollection ColumnMappings { get; }
        public IRelationMappingCollection RelationMappings { get; }

        /// <summary>
        /// Counts only top-level key columns, excluding keys on nested relation members
        /// (NestingDepth above 0). The filter is rerun on each enumeration.
        /// </summary>
        public IEnumerable<ColumnMapping> KeyColumns
            => ColumnMappings.Where(mapping => mapping.Column != null && mapping.Column.IsKeyColumn && mapping.NestingDepth == 0);

        /// <summary>
        /// For example, Schema dbo and Table Orders give [dbo].[Orders], and with Database Sales
        /// the result is [Sales].[dbo].[Orders].
        /// </summary>
        public string QualifiedTableName
        {
            get
            {
                if (!string.IsNullOrEmpty(Database))
                {
                    return $"[{Database}].[{Schema}].[{Table}]";
                }

                return $"[{Schema}].[{Table}]";
            }
        }
    }
}
