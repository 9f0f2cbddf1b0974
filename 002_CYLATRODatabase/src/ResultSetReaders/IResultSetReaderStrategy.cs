/*
 * Reads a result synchronously from an IDataReader or asynchronously from a DbDataReader, and each
 * form returns a bool.
 */
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;

namespace CYLATRO.Database.ResultSetReaders
{
    public interface IResultSetReaderStrategy
    {
        bool ReadResult(IDataReader reader);
        Task<bool> ReadResultAsync(DbDataReader reader);
    }
}
