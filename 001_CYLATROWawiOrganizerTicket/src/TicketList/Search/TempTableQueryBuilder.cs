/*
 * Turns an ordered list of filter queries, each returning a single key column, into statements
 * that leave only keys found by all of them in #tSearch. The first query inserts its keys and
 * every later query deletes keys missing from its own result. For example, filters A, B and C
 * become INSERT A, DELETE NOT IN B and DELETE NOT IN C, which leaves the intersection. An empty
 * input yields no statements.
 */
using CYLATRO.Wawi.ListView.Contracts.Datasource.AdvancedSearch;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Search
{
    internal static class TempTableQueryBuilder
    {
        private const string OptionRecompile = " OPTION(RECOMPILE)";

        internal static System.Collections.Generic.IEnumerable<QueryComponents> BuildTempTableFilterQueries(System.Collections.Generic.IEnumerable<QueryComponents> queryComponents)
        {
            using (var enumerator = queryComponents.GetEnumerator())
            {
                if (enumerator.MoveNext())
                {
                    yield return InsertCommand(enumerator.Current);
                    // Runs lazily, so the input is enumerated only when the result is consumed.
                    while (enumerator.MoveNext())
                        yield return DeleteCommand(enumerator.Current);
                }
            }
        }

        /// <summary>
        /// Trims spaces and semicolons at both ends, so "SELECT kPk FROM t; " becomes "SELECT kPk
        /// FROM t" and can be nested as a subquery.
        /// </summary>
        public static string RemoveQueryDelimiter(string queryString) => queryString.Trim(' ', ';');

        /// <summary>
        /// Only adding Records to the Table
        /// </summary>
        /// <param name="queryComponent"></param>
        /// <returns>QueryComponents</returns>
        public static QueryComponents InsertCommand(QueryComponents queryComponent)
        {
            // SELECT * means the inner query must return exactly one column that fits INT kPk.
            string qs = "INSERT INTO #tSearch(kPk) " +
                        "SELECT * " +
                        "FROM (" + RemoveQueryDelimiter(queryComponent.QueryString) + ") AS tmp";

            if (queryComponent.RecompileExecutionPlan)
                qs += OptionRecompile;

            // The returned component keeps the original parameters and has its recompile flag
            // false, since any hint is already in the text.
            return new QueryComponents(qs, queryComponent.QueryParameters, false);
        }

        /// <summary>
        /// Removes Records from the Table based on the query
        /// </summary>
        /// <param name="queryComponent"></param>
        /// <returns>QueryComponents</returns>
        public static QueryComponents DeleteCommand(QueryComponents queryComponent)
        {
            // Rows whose key is absent from this filter's result are removed, which narrows the
            // table step by step.
            string qs = "DELETE FROM #tSearch " +
                        "WHERE kPk NOT IN (" + RemoveQueryDelimiter(queryComponent.QueryString) + ")";

            if (queryComponent.RecompileExecutionPlan)
                qs += OptionRecompile;

            return new QueryComponents(qs, queryComponent.QueryParameters, false);
        }
    }
}
