/*
 * Advances through rows of the current result set only: each call moves one row forward and
 * returns false once that set is exhausted, without ever moving to later result sets.
 */
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;

namespace CYLATRO.Database.ResultSetReaders
{
	internal class FirstResultSetReaderStrategy : IResultSetReaderStrategy
	{
		private static readonly FirstResultSetReaderStrategy instance = new FirstResultSetReaderStrategy();

		private FirstResultSetReaderStrategy()
		{
		}

		public static IResultSetReaderStrategy Instance => instance;

		public bool ReadResult(IDataReader reader)
		{
			return reader.Read();
		}

		public Task<bool> ReadResultAsync(DbDataReader reader)
		{
			return reader.ReadAsync();
		}
	}
}
