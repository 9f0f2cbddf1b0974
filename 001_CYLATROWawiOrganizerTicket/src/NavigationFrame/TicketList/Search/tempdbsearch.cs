/*
 * Fills the connection-scoped temp table #tSearch with the keys that pass every given filter
 * query. TempTableQueryBuilder rewrites the queries into one insert followed by deletes. The table
 * is then created or emptied, and all statements run as a single batch with the combined
 * parameters. Because # tables live only for the SQL Server session, the connection is opened
 * explicitly so the table survives between the two commands.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Wawi.ListView.Contracts.Datasource.AdvancedSearch;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Search
{
    using System.Collections.Generic;

    internal sealed class TempDbSearch
    {
        /// <summary>
        /// Reuses the table within the session by truncating it, and creates it on the first call,
        /// so repeated searches start from an empty table.
        /// </summary>
        private const string CreateOrTruncateTable =
          "\r\nIF OBJECT_ID('tempdb..#tSearch') IS NOT NULL\r\nTRUNCATE TABLE #tSearch;\r\nELSE\r\nCREATE TABLE #tSearch(kPk INT);";

        /// <summary>
        /// Once the connection has been opened here, Entity Framework leaves it open across
        /// commands instead of closing it after each one, and closing it would drop #tSearch.
        /// </summary>
        private void OpenConnectionIfClosed(DbContext context)
        {
            if (context.Database.Connection.State == System.Data.ConnectionState.Closed)
            {
                context.Database.Connection.Open();
            }
        }

        internal async Task FillSearchTableAsync(DbContext context, IEnumerable<QueryComponents> filterQueries, CancellationToken cancellationToken)
        {
            List<QueryComponents> tempTableFillQueries = TempTableQueryBuilder.BuildTempTableFilterQueries(filterQueries).ToList();

            // With no filter queries nothing runs at all, so the table is neither created nor
            // truncated by this call.
            if (tempTableFillQueries.Any())
            {
                OpenConnectionIfClosed(context);
                await context.Database.ExecuteSqlCommandAsync(CreateOrTruncateTable, cancellationToken).ConfigureAwait(false);

                var queryBuilder = new StringBuilder();
                // The builder has already stripped trailing semicolons, so each statement gets
                // exactly one separator in the batch.
                tempTableFillQueries.ForEach(query => queryBuilder.AppendLine(query.QueryString + ";"));

                var query = queryBuilder.ToString();
                // Parameters are cloned because an SqlParameter cannot belong to two command
                // parameter collections, and the originals may already be attached elsewhere. Only
                // SqlParameter instances pass the OfType filter.
                var sqlParameters = tempTableFillQueries.SelectMany(x => x.QueryParameters).OfType<System.Data.SqlClient.SqlParameter>().Select(x => ((ICloneable)x).Clone()).ToArray();
                await context.Database.ExecuteSqlCommandAsync(query, cancellationToken, sqlParameters).ConfigureAwait(false);
            }
        }
    }
}
