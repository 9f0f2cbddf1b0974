/*
 * Writes bracket-quoted SQL identifiers and JOIN clauses into a StringBuilder. AppendJoin and
 * AppendLeftJoin write their keyword and delegate to AppendJoinCondition, which builds the aliased
 * table and its ON clause from a relation's column pairs using the AppendEscaped overloads.
 */
using System;
using System.Text;

using CYLATRO.Database.Mapping;

namespace CYLATRO.Database.Relations
{
    internal static class StringBuilderExtensions
    {
        public static void AppendJoin(this StringBuilder stringBuilder, IRelationInfo relationInfo, string childTable,
                                      string childTableAlias, string parentTable)
        {
            stringBuilder.Append("JOIN ");
            AppendJoinCondition(stringBuilder, relationInfo, childTable, childTableAlias, parentTable);
        }

        public static void AppendLeftJoin(this StringBuilder stringBuilder, IRelationInfo relationInfo, string childTable,
                                          string childTableAlias, string parentTable)
        {
            stringBuilder.Append("LEFT JOIN ");
            AppendJoinCondition(stringBuilder, relationInfo, childTable, childTableAlias, parentTable);
        }
        
        /// <summary>
        /// Writes "[child] AS [alias] ON [alias].[ChildColumn] = [parent].[ParentColumn]", one
        /// equality per column pair joined by AND, with the newly joined table on the child side.
        /// </summary>
        public static void AppendJoinCondition(this StringBuilder stringBuilder, IRelationInfo relationInfo, string childTable,
                                               string childTableAlias, string parentTable)
        {
            AppendEscaped(stringBuilder, childTable);
            stringBuilder.Append(" AS ");
            AppendEscaped(stringBuilder, childTableAlias);
            stringBuilder.Append(" ON ");
            for (var i = 0; i < relationInfo.Columns.Length; i++)
            {
                if (i > 0)
                {
                    stringBuilder.Append(" AND ");
                }
                var columns = relationInfo.Columns[i];
                AppendEscaped(stringBuilder, childTableAlias, columns.ChildColumn);
                stringBuilder.Append(" = ");
                AppendEscaped(stringBuilder, parentTable, columns.ParentColumn);
            }
        }

        public static void AppendEscaped(this StringBuilder stringBuilder, string value)
        {
            // A value already starting with '[' is written unchanged, so pre-escaped schema
            // strings pass through; a null value throws NullReferenceException.
            if (value.StartsWith("["))
            {
                stringBuilder.Append(value);
                return;
            }

            stringBuilder.Append("[");
            stringBuilder.Append(value);
            stringBuilder.Append("]");
        }

        /// <summary>
        /// Example: ("dbo", "Orders") gives [dbo].[Orders]; an empty schema gives [Orders]; an
        /// empty name gives [dbo] with no dot; both empty write nothing.
        /// </summary>
        public static void AppendEscaped(this StringBuilder stringBuilder, string schema, string name)
        {
            var addDot = false;
            if (!string.IsNullOrEmpty(schema))
            {
                AppendEscaped(stringBuilder, schema);
                addDot = true;
            }
            if (!string.IsNullOrEmpty(name))
            {
                if (addDot)
                {
                    stringBuilder.Append(".");
                }
                AppendEscaped(stringBuilder, name);
            }
        }
    }
}
