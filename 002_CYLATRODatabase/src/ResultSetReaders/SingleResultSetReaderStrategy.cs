/*
 * Reads rows from a reader that is expected to return exactly one result set. Rows come from the
 * current set, and when it runs out the reader is probed once for another set. Finding one is
 * treated as an error, not as more data.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;

namespace CYLATRO.Database.ResultSetReaders
{
    internal class SingleResultSetReaderStrategy : IResultSetReaderStrategy
    {
        private static readonly SingleResultSetReaderStrategy instance = new SingleResultSetReaderStrategy();

        private SingleResultSetReaderStrategy() {}

        public static IResultSetReaderStrategy Instance => instance;

        public bool ReadResult(IDataReader reader)
        {
            if (reader.Read())
            {
                return true;
            }

            // Reached only after the current set has no more rows. A second result set means the
            // command produced more sets than this strategy allows, so it throws instead of
            // silently ignoring the extra set.
            if (reader.NextResult())
            {
                throw new InvalidOperationException("Unerwarteter Ergebnissatz im DB-Ergebnis");
            }

            return false;
        }

        /// <summary>
        /// Async twin of ReadResult with the same order: read first, and probe for another set only
        /// after the rows are exhausted.
        /// </summary>
        public async Task<bool> ReadResultAsync(DbDataReader reader)
        {
            if (await reader.ReadAsync().ConfigureAwait(false))
            {
                return true;
            }

            if (await reader.NextResultAsync().ConfigureAwait(false))
            {
                throw new InvalidOperationException("Unerwarteter Ergebnissatz im DB-Ergebnis");
            }
            return false;
        }
    }
}
