/*
 * Assembles a SELECT statement from three buffers: a comma-separated column list, a single FROM
 * source and a sequence of JOIN clauses. Identifiers pass through AppendEscaped, which brackets
 * plain names and keeps ones that are already bracketed, while join conditions are copied
 * verbatim. Calls may come in any order, because ToString stitches the buffers together as SELECT,
 * columns, FROM, source and then joins.
 */
using System;
using System.Text;
using JetBrains.Annotations;

namespace CYLATRO.Database
{
    public sealed class SqlBuilder
    {
        private readonly StringBuilder _selects = new StringBuilder();
        private readonly StringBuilder _joins = new StringBuilder();
        private readonly StringBuilder _from = new StringBuilder();
        /// <summary>
        /// Counter for generated join aliases, shared by inner and left anonymous joins so that
        /// each call gets a new number.
        /// </summary>
        private int _joinIndex;

        public void AppendFrom(string schemaName, string tableName, string alias = null)
        {
            // Clearing first means the last AppendFrom call wins; for example ("dbo", "Order",
            // "o") yields "[dbo].[Order] AS [o]".
            _from.Clear();
            if (!string.IsNullOrEmpty(schemaName))
            {
                _from.AppendEscaped(schemaName);
                _from.Append(".");
            }

            _from.AppendEscaped(tableName);
            if (string.IsNullOrEmpty(alias))
            {
                return;
            }

            _from.Append(" AS ");
            _from.AppendEscaped(alias);
        }

        public void AppendSelect(string tableName, string columnName, string alias = null)
        {
            // Every column after the first is preceded by a comma and a line break, and each
            // column is indented with a tab.
            if (_selects.Length > 0)
            {
                _selects.AppendLine(",");
            }

            _selects.Append("\t");
            if (!string.IsNullOrEmpty(tableName))
            {
                _selects.AppendEscaped(tableName);
                _selects.Append(".");
            }

            _selects.AppendEscaped(columnName);
            if (string.IsNullOrEmpty(alias))
            {
                return;
            }

            _selects.Append(" AS ");
            _selects.AppendEscaped(alias);
        }

        public void AppendSelect(string columnName)
        {
            // An empty table and alias skip the prefix and the AS part, so only the escaped column
            // is written.
            AppendSelect(string.Empty, columnName, string.Empty);
        }

        private void AppendJoin(string joinType, string schemaName, string tableName, string alias, string condition)
        {
            _joins.Append(joinType);
            _joins.Append(" ");
            if (!string.IsNullOrEmpty(schemaName))
            {
                _joins.AppendEscaped(schemaName);
                _joins.Append(".");
            }

            _joins.AppendEscaped(tableName);
            _joins.Append(" AS ");
            _joins.AppendEscaped(alias);
            _joins.Append(" ON ");
            _joins.AppendLine(condition);
        }

        public void AppendAnonymousLeftJoin(
            string schemaName,
            string tableName,
            [NotNull] Func<string, string> condition,
            out string alias)
        {
            // Aliases come already bracketed, as "[Biber0]", "[Biber1]" and so on, so
            // AppendEscaped writes them unchanged; the condition callback receives this alias to
            // build its ON clause.
            alias = string.Format("[Biber{0}]", _joinIndex);
            _joinIndex++;

            AppendJoin("LEFT JOIN", schemaName, tableName, alias, condition(alias));
        }

        public void AppendAnonymousJoin(
            string schemaName,
            string tableName,
            [NotNull] Func<string, string> condition,
            out string alias)
        {
            alias = string.Format("[Biber{0}]", _joinIndex);
            _joinIndex++;

            AppendJoin("JOIN", schemaName, tableName, alias, condition(alias));
        }

        public void AppendJoin(string schemaName, string tableName, string alias, string condition)
        {
            AppendJoin("JOIN", schemaName, tableName, alias, condition);
        }

        public void AppendLeftJoin(string schemaName, string tableName, string alias, string condition)
        {
            AppendJoin("LEFT JOIN", schemaName, tableName, alias, condition);
        }

        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT ");
            stringBuilder.AppendLine();
            stringBuilder.Append(_selects);
            stringBuilder.AppendLine();
            stringBuilder.Append("FROM ");
            stringBuilder.Append(_from);
            stringBuilder.AppendLine();
            // Each join line already ends with a line break from AppendLine, so no separator is
            // added here.
            stringBuilder.Append(_joins);
            return stringBuilder.ToString();
        }
    }
}
