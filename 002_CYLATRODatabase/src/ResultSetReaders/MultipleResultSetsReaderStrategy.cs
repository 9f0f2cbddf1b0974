/*
 * Reads rows across every result set the reader returns, treating them as one continuous row
 * stream. Empty sets are skipped silently, so callers see only rows. One shared instance is
 * exposed through Instance.
 */
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;

namespace CYLATRO.Database.ResultSetReaders
{
    internal class MultipleResultSetsReaderStrategy : IResultSetReaderStrategy
    {
        private static readonly MultipleResultSetsReaderStrategy instance = new MultipleResultSetsReaderStrategy();

        private MultipleResultSetsReaderStrategy() {}

        public static IResultSetReaderStrategy Instance => instance;

        public bool ReadResult(IDataReader reader)
        {
            // If the current set has no more rows, move to the next set and retry. Example: set
            // one is empty and set two has one row, so Read fails, NextResult succeeds, Read
            // succeeds, and the method returns true on that row.
            while (!reader.Read())
            {
                if (!reader.NextResult())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same loop as ReadResult, awaited without resuming on the captured context.
        /// </summary>
        public async Task<bool> ReadResultAsync(DbDataReader reader)
        {
            while (!await reader.ReadAsync().ConfigureAwait(false))
            {
                if (!await reader.NextResultAsync().ConfigureAwait(false))
                {
                    return false;
                }
            }
            
            return true;
        }
    }
}
