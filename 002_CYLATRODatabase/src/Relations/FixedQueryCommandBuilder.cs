/*
 * Builds a command from a fixed SQL query text that callers can only extend with JOIN lines and
 * WHERE conditions; setting the source or select columns throws NotSupportedException. Joins and
 * conditions are kept in call order, and ToString and ToCommand place them after the query text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace CYLATRO.Database.Relations
{
    internal sealed class FixedQueryCommandBuilder : IQueryCommandBuilder
    {
        private readonly string _fixedQuery;
        /// <summary>
        /// Entries already carry their JOIN keyword, except those from AppendJoinStatement, which
        /// are kept as given.
        /// </summary>
        private readonly List<string> _joins = new List<string>();
        private readonly List<string> _conditions = new List<string>();
        private readonly List<IDbValue> _parameters = new List<IDbValue>();

        public FixedQueryCommandBuilder(string fixedQuery)
        {
            _fixedQuery = fixedQuery;
        }

        public string SourceName => throw new NotSupportedException();

        public void SetFrom(string name)
        {
            throw new NotSupportedException();
        }

        public void SetFrom(string schema, string name, string alias)
        {
            throw new NotSupportedException();
        }

        public void AppendSelect(string table, string column, string alias = null)
        {
            throw new NotSupportedException();
        }

        public void AppendJoin(string join)
        {
            // Null or empty joins are ignored, so optional join text can be passed straight
            // through.
            if (string.IsNullOrEmpty(join))
                return;

            _joins.Add("JOIN " + join);
        }

        public void AppendLeftJoin(string join)
        {
            if (string.IsNullOrEmpty(join))
                return;

            _joins.Add("LEFT JOIN " + join);
        }

        public void AppendJoinStatement(string join)
        {
            if (string.IsNullOrEmpty(join))
                return;

            _joins.Add(join);
        }

        public void AppendWhere(string whereCondition, IEnumerable<IDbValue> parameters)
        {
            if (string.IsNullOrEmpty(whereCondition))
                return;

            // A leading WHERE keyword, in any case, is cut off and the rest trimmed, e.g. "where a
            // = @p" becomes "a = @p", so conditions can be combined.
            _conditions.Add((whereCondition.IndexOf("WHERE", StringComparison.OrdinalIgnoreCase) == 0 ? whereCondition.Substring(5) : whereCondition).Trim());
            if (parameters != null)
            {
                _parameters.AddRange(parameters);
            }
        }

        public void AppendWhere(IEnumerable<string> whereConditions, IEnumerable<IDbValue> parameters)
        {
            // A null sequence returns before the parameters are added, so they are dropped along
            // with it.
            if (whereConditions == null)
                return;

            _conditions.AddRange(whereConditions.Select(whereCondition => (whereCondition.IndexOf("WHERE", StringComparison.OrdinalIgnoreCase) == 0 ? whereCondition.Substring(5) : whereCondition).Trim()));
            if (parameters != null)
            {
                _parameters.AddRange(parameters);
            }
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            // Trailing semicolons are removed so joins and the WHERE clause can follow; a single
            // one is added back at the end.
            sb.AppendLine(_fixedQuery.Trim().TrimEnd(';'));
            foreach (var join in _joins)
            {
                sb.AppendLine(join);
            }

            // Each condition is parenthesized and joined with AND, e.g. "a = 1" and "b = 2 OR c =
            // 3" give "WHERE" then "(a = 1) AND (b = 2 OR c = 3)", keeping the OR inside its own
            // condition.
            if (_conditions.Any())
            {
                sb.AppendLine("WHERE");
                for (int i = 0; i < _conditions.Count; i++)
                {
                    if (i > 0)
                    {
                        sb.Append(" AND ");
                    }

                    sb.Append("(");
                    sb.Append(_conditions[i]);
                    sb.Append(")");
                }
            }

            return sb.ToString().Trim() + ";";
        }

        public IDbCommand ToCommand(IDbConnection connection)
        {
            var cmd = connection.CreateCommand();
            cmd.CommandText = ToString();
            if (_parameters != null)
            {
                // The IDbValue objects themselves are added, in the order they were appended.
                foreach (var arg in _parameters)
                {
                    cmd.Parameters.Add(arg);
                }
            }

            return cmd;
        }
    }
}
