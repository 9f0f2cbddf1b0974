/*
 * Rewrites a sequence of key-returning filter queries into statements that intersect their results
 * inside #tSearch. The first query inserts its keys, and each later query deletes the keys it does
 * not return. Run in order, the statements leave only keys matched by every query. Parameters pass
 * through unchanged, and each query's recompile flag is honoured individually.
 */
using System.Collections.Generic;
using CYLATRO.Wawi.ListView.Contracts.Datasource.AdvancedSearch;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Search
{
    internal static class TempTableQueryBuilder
    {
        private const string OptionRecompile = " OPTION(RECOMPILE)";

        /// <summary>
        /// Lazily yields the statements. For example, queries A, B and C produce an INSERT from A,
        /// then DELETE NOT IN B, then DELETE NOT IN C. An empty input yields nothing.
        /// </summary>
        internal static IEnumerable<QueryComponents> BuildTempTableFilterQueries(IEnumerable<QueryComponents> queryComponents)
        {
            using (IEnumerator<QueryComponents> enumerator = queryComponents.GetEnumerator())
            {
                if (enumerator.MoveNext())
                {
                    yield return InsertCommand(enumerator.Current);
                }

                while (enumerator.MoveNext())
                {
                    yield return DeleteCommand(enumerator.Current);
                }
            }
        }

        /// <summary>
        /// Strips surrounding spaces and semicolons so the query can be nested as a subquery. For
        /// example, " SELECT x FROM t; " becomes "SELECT x FROM t".
        /// </summary>
        public static string RemoveQueryDelimiter(string queryString) => queryString.Trim(' ', ';');

        public static QueryComponents InsertCommand(QueryComponents queryComponent)
        {
            // SELECT * into the single kPk column means the wrapped query must return exactly one
            // key column.
            string insertCommand = "INSERT INTO #tSearch(kPk) SELECT * FROM (" + RemoveQueryDelimiter(queryComponent.QueryString) + ") AS tmp";
            if (queryComponent.RecompileExecutionPlan)
            {
                insertCommand += OptionRecompile;
            }

            return new QueryComponents(insertCommand, queryComponent.QueryParameters);
        }

        public static QueryComponents DeleteCommand(QueryComponents queryComponent)
        {
            // The recompile hint is appended after the closing parenthesis, so it applies to the
            // whole DELETE statement.
            string deleteCommand = "DELETE FROM #tSearch WHERE kPk NOT IN (" + RemoveQueryDelimiter(queryComponent.QueryString) + ")";
            if (queryComponent.RecompileExecutionPlan)
            {
                deleteCommand += OptionRecompile;
            }

            return new QueryComponents(deleteCommand, queryComponent.QueryParameters);
        }
    }
}
