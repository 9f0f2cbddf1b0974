/*
 * Fluent wrappers over IQueryCommandBuilder: each forwards its arguments to the matching Set or
 * Append method and returns the same builder, so calls chain as in builder.Where(conditions,
 * parameters).Join(join).
 */
using System.Collections.Generic;

namespace CYLATRO.Database.Relations
{
    internal static class IQueryCommandBuilderExtensions
    {
        /// <summary>
        /// The builder given is returned, not a copy, so reassigning the result, as FillRelations
        /// does, keeps pointing at one object.
        /// </summary>
        public static IQueryCommandBuilder From(this IQueryCommandBuilder builder, string name)
        {
            builder.SetFrom(name);
            return builder;
        }

        public static IQueryCommandBuilder From(this IQueryCommandBuilder builder, string schema, string name,
                                                string alias)
        {
            builder.SetFrom(schema, name, alias);
            return builder;
        }

        public static IQueryCommandBuilder Select(this IQueryCommandBuilder builder, string table, string column,
                                                  string alias = null)
        {
            builder.AppendSelect(table, column, alias);
            return builder;
        }

        public static IQueryCommandBuilder Join(this IQueryCommandBuilder builder, string join)
        {
            builder.AppendJoin(join);
            return builder;
        }

        public static IQueryCommandBuilder LeftJoin(this IQueryCommandBuilder builder, string join)
        {
            builder.AppendLeftJoin(join);
            return builder;
        }

        public static IQueryCommandBuilder JoinStatement(this IQueryCommandBuilder builder, string join)
        {
            builder.AppendJoinStatement(join);
            return builder;
        }

        /// <summary>
        /// Whether a null or empty condition is skipped is up to the builder;
        /// FixedQueryCommandBuilder ignores it.
        /// </summary>
        public static IQueryCommandBuilder Where(
            this IQueryCommandBuilder builder, string whereCondition, IEnumerable<IDbValue> parameters)
        {
            builder.AppendWhere(whereCondition, parameters);
            return builder;
        }

        /// <summary>
        /// The parameters go into the builder's list together with the whole set of conditions in
        /// one call.
        /// </summary>
        public static IQueryCommandBuilder Where(
            this IQueryCommandBuilder builder, IEnumerable<string> whereConditions, IEnumerable<IDbValue> parameters)
        {
            builder.AppendWhere(whereConditions, parameters);
            return builder;
        }
    }
}
