/*
 * Internal builder that assembles a query from a FROM source, selected columns, joins and WHERE
 * conditions. It then renders the query as text through ToString, or as an IDbCommand on a given
 * connection. Each WHERE call passes its conditions and their IDbValue parameters together.
 */
using System.Collections.Generic;
using System.Data;

namespace CYLATRO.Database.Relations
{
    internal interface IQueryCommandBuilder
    {
        string SourceName { get; }
        void SetFrom(string name);
        /// <summary>
        /// This overload takes the source as three parts, a schema, a name and an alias, while the
        /// other overload takes a single name.
        /// </summary>
        void SetFrom(string schema, string name, string alias);
        /// <summary>
        /// The alias is optional and defaults to null.
        /// </summary>
        void AppendSelect(string table, string column, string? alias = null);
        void AppendJoin(string join);
        void AppendLeftJoin(string join);
        void AppendJoinStatement(string join);
        void AppendWhere(string whereCondition, IEnumerable<IDbValue> parameters);
        void AppendWhere(IEnumerable<string> whereConditions, IEnumerable<IDbValue> parameters);
        string ToString();
        IDbCommand ToCommand(IDbConnection connection);
    }
}
