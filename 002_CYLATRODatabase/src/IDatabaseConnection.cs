/*
 * Extends IDbConnection with a transaction, exposes an inner IDbConnection, and sets context info
 * and the isolation level. BeginBatch and BeginSession each return another IDatabaseConnection.
 */
using System.Data;

namespace CYLATRO.Database
{
    public interface IDatabaseConnection : IDbConnection, IDbHasTransaction
    {
        IDbConnection SqlConnection { get; }
        void SetContextInfo(byte[]? contextInfo = null!);
        void SetIsolationLevel(IsolationLevel isolationLevel);
        IDatabaseConnection BeginBatch();
        IDatabaseConnection BeginSession();
    }
}
