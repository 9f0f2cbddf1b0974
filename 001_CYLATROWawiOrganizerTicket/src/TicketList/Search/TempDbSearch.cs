/*
 * Fills the session temp table #tSearch with the keys that pass every filter query in a search.
 * FillSearchTableAsync has TempTableQueryBuilder turn the filters into one insert and a series of
 * deletes. It makes sure the connection is open, creates or empties the table, and then runs all
 * statements as one batch. Nothing is executed when no filters are given.
 */
using CYLATRO.Wawi.ListView.Contracts.Datasource.AdvancedSearch;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Search
{
    internal sealed class TempDbSearch
    {
        /// <summary>
        /// Truncating an existing table keeps keys left by an earlier search on the same connection
        /// out of the new result.
        /// </summary>
        private const string CreateOrTruncateTable = @"
IF OBJECT_ID('tempdb..#tSearch') IS NOT NULL
TRUNCATE TABLE #tSearch;
ELSE
CREATE TABLE #tSearch(kPk INT);";
        private void OpenConnectionIfClosed(DbContext context)
        {
            if (context.Database.GetDbConnection().State == System.Data.ConnectionState.Closed)
                context.Database.OpenConnection();
        }
        internal async System.Threading.Tasks.Task FillSearchTableAsync(DbContext context, System.Collections.Generic.IEnumerable<QueryComponents> filterQueries, System.Threading.CancellationToken cancellationToken)
        {
            var tempTableFillQueries = TempTableQueryBuilder.BuildTempTableFilterQueries(filterQueries).ToList();
            if (tempTableFillQueries.Any())
            {
                // Open Connection prevents new connections while the temp table has to exist.
                OpenConnectionIfClosed(context);

                // Create or Truncate Temp-Table
                await context.Database.ExecuteSqlRawAsync(CreateOrTruncateTable, cancellationToken).ConfigureAwait(false);

                // Execute all Filter Queries at once
                var queryBuilder = new System.Text.StringBuilder();
                // The semicolon separates the statements within one batch, and the list order is
                // kept so the insert runs before every delete.
                tempTableFillQueries.ForEach(query => queryBuilder.AppendLine(query.QueryString + ";"));

                // Each SqlParameter is cloned because one parameter object can belong to only one
                // command's parameter collection. All filters share this batch, so their parameter
                // names must not collide, and parameters of other types are dropped by OfType.
                await context.Database
                    .ExecuteSqlRawAsync(
                        queryBuilder.ToString(),
                        tempTableFillQueries.SelectMany(x => x.QueryParameters)
                                            .OfType<SqlParameter>()
                                            .Select(x => ((System.ICloneable)x).Clone())
                                            .ToArray(),
                        cancellationToken)
                    .ConfigureAwait(false);
            }
        }
    }
}
