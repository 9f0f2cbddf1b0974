/*
 * Accumulates the parts of a SELECT statement, namely selected columns, one FROM source, join
 * clauses and WHERE conditions with their parameter values, and renders them as SQL text in
 * ToString or as an IDbCommand in ToCommand. Parts may be appended in any order; each list is
 * emitted in the order it was filled, and conditions are joined with AND. Names in the select list
 * and FROM pass through AppendEscaped, while join and condition text is inserted as given.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace CYLATRO.Database.Relations
{
    internal sealed class TypeQueryCommandBuilder : IQueryCommandBuilder
    {
        private readonly List<ObjectInfo> _selection = new List<ObjectInfo>();
        private readonly List<string> _joins = new List<string>();
        private readonly List<string> _conditions = new List<string>();
        /// <summary>
        /// Parameter values from every AppendWhere call, attached to the command in ToCommand.
        /// </summary>
        private readonly List<IDbValue> _parameters = new List<IDbValue>();

        /// <summary>
        /// Stays at its default, with all parts null, until SetFrom is called.
        /// </summary>
        public ObjectInfo Source { get; private set; }

        public string SourceName
        {
            get
            {
                return Source.Name;
            }
        }

        /// <summary>
        /// A two-part name with an optional alias, used as (table, column, alias) for selected
        /// columns and as (schema, name, alias) for the FROM source.
        /// </summary>
        public struct ObjectInfo
        {
            public ObjectInfo(string firstPart, string secondPart, string alias)
            {
                FirstPart = firstPart;
                SecondPart = secondPart;
                Alias = alias;
            }

            public ObjectInfo(string name)
            {
                FirstPart = name;
                SecondPart = null;
                Alias = null;
            }

            public string FirstPart { get; }
            public string SecondPart { get; }
            public string Alias { get; }

            /// <summary>
            /// The alias wins when present, so later references use the alias rather than the
            /// declared name.
            /// </summary>
            public string Name
            {
                get
                {
                    if (!string.IsNullOrEmpty(Alias))
                    {
                        return Alias;
                    }

                    // Without an alias the second part wins: (dbo, Orders, null) gives Orders, the
                    // one-part constructor gives its name, and (dbo, Orders, o) gives o.
                    return string.IsNullOrEmpty(SecondPart) ? FirstPart : SecondPart;
                }
            }

            public void AppendDeclarationTo(StringBuilder sb)
            {
                // Writes both escaped parts, then AS and the escaped alias when one is set.
                sb.AppendEscaped(FirstPart, SecondPart);
                if (!string.IsNullOrEmpty(Alias))
                {
                    sb.Append(" AS ");
                    sb.AppendEscaped(Alias);
                }
            }

            public void AppendNameTo(StringBuilder sb)
            {
                sb.AppendEscaped(Name);
            }
        }

        public void SetFrom(string name)
        {
            Source = new ObjectInfo(name);
        }

        public void SetFrom(string schema, string name, string alias)
        {
            Source = new ObjectInfo(schema, name, alias);
        }

        public void AppendSelect(string table, string column, string alias = null)
        {
            _selection.Add(new ObjectInfo(table, column, alias));
        }

        public void AppendJoin(string join)
        {
            if (!string.IsNullOrEmpty(join))
            {
                // Null or empty text is ignored; the caller supplies everything after the keyword,
                // including the ON clause.
                _joins.Add("JOIN " + join);
            }
        }

        public void AppendLeftJoin(string join)
        {
            if (!string.IsNullOrEmpty(join))
            {
                _joins.Add("LEFT JOIN " + join);
            }
        }

        public void AppendJoinStatement(string join)
        {
            if (!string.IsNullOrEmpty(join))
            {
                // Added unchanged, so the caller writes the join keyword as well.
                _joins.Add(join);
            }
        }

        public void AppendWhere(string whereCondition, IEnumerable<IDbValue> parameters)
        {
            if (string.IsNullOrEmpty(whereCondition))
            {
                return;
            }

            // A leading WHERE keyword is dropped, case-insensitively, and the rest is trimmed:
            // "WHERE a = @p" becomes "a = @p".
            _conditions.Add((whereCondition.IndexOf("WHERE", System.StringComparison.OrdinalIgnoreCase) == 0 ? whereCondition.Substring(5) : whereCondition).Trim());

            if (parameters != null)
            {
                _parameters.AddRange(parameters);
            }
        }

        public void AppendWhere(IEnumerable<string> whereConditions, IEnumerable<IDbValue> parameters)
        {
            if (whereConditions == null)
            {
                // When the list is null, its parameters are dropped too.
                return;
            }

            _conditions.AddRange(whereConditions.Select(whereCondition => (whereCondition.IndexOf("WHERE", System.StringComparison.OrdinalIgnoreCase) == 0 ? whereCondition.Substring(5) : whereCondition).Trim()));

            if (parameters != null)
            {
                _parameters.AddRange(parameters);
            }
        }

        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine("SELECT");

            // Each selection goes on its own tab-indented line, separated by commas; with none,
            // SELECT is followed directly by FROM.
            for (var i = 0; i < _selection.Count; i++)
            {
                if (i > 0)
                {
                    sb.AppendLine(",");
                }

                sb.Append("\t");

                _selection[i].AppendDeclarationTo(sb);
            }

            sb.AppendLine();
            sb.AppendLine("FROM");
            sb.Append("\t");
            Source.AppendDeclarationTo(sb);
            sb.AppendLine();

            foreach (var join in _joins)
            {
                sb.AppendLine(join);
            }

            if (_conditions.Any())
            {
                sb.AppendLine("WHERE");

                for (var i = 0; i < _conditions.Count; i++)
                {
                    if (i > 0)
                    {
                        sb.Append(" AND ");
                    }

                    // Each condition is parenthesised so an OR inside one cannot change how the
                    // ANDs bind: (a = 1 OR b = 2) AND (c = 3).
                    sb.Append("(");
                    sb.Append(_conditions[i]);
                    sb.Append(")");
                }
            }

            // Trim drops the trailing line break before the semicolon is added.
            return sb.ToString()
                     .Trim() + ";";
        }

        public IDbCommand ToCommand(IDbConnection connection)
        {
            var cmd = connection.CreateCommand();
            // The command text is the rendered statement, and the collected parameter values are
            // then added to the command.
            cmd.CommandText = ToString();
            if (_parameters != null)
            {
                cmd.AddParameter(_parameters);
            }

            return cmd;
        }
    }
}
