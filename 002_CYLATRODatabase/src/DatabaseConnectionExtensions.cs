/*
 * Lets a method either work on the caller's connection or create its own, and dispose the result
 * the same way in both cases. GetOrCreate returns a new or supplied connection when none is passed
 * in. Otherwise it wraps the caller's connection in DatabaseSessionWrapper, which forwards every
 * member except Dispose. The callee can then use a using block without tearing down the caller's
 * connection, while still sharing its transaction.
 */
using System;
using System.Data;

namespace CYLATRO.Database;

public static class DatabaseConnectionExtensions
{
    /// <summary>
    /// For a null databaseSession, newDatabaseSession is returned as is, or a new
    /// DatabaseConnection if that is null too, and the caller owns the result. For a non-null
    /// databaseSession, newDatabaseSession is ignored.
    /// </summary>
    public static IDatabaseConnection GetOrCreate(this IDatabaseConnection databaseSession, IDatabaseConnection newDatabaseSession = null)
    {
        if (databaseSession == null)
        {
            return newDatabaseSession ?? new DatabaseConnection();
        }
        return new DatabaseSessionWrapper(databaseSession);
    }

    /// <summary>
    /// Prevents disposal of the owning session and provides the ownerSessions transaction
    /// </summary>
    private class DatabaseSessionWrapper : IDatabaseConnection
    {
        private readonly IDatabaseConnection _databaseSession;

        public DatabaseSessionWrapper(IDatabaseConnection ownerConnection)
        {
            // A null owner fails here, so every forwarded member below can rely on a non-null
            // target.
            _databaseSession = ownerConnection ?? throw new ArgumentNullException(nameof(ownerConnection));
        }

        public string ConnectionString
        {
            get => _databaseSession.ConnectionString;
            set => _databaseSession.ConnectionString = value;
        }

        public int ConnectionTimeout => _databaseSession.ConnectionTimeout;

        public string Database => _databaseSession.Database;

        public ConnectionState State => _databaseSession.State;

        public IDbTransaction Transaction => _databaseSession.Transaction;

        public IDbConnection SqlConnection => _databaseSession.SqlConnection;

        /// <summary>
        /// Disposing the wrapper leaves the owner's connection and transaction untouched.
        /// </summary>
        public void Dispose()
        {
            // owning session will dispose instead
        }

        #region IDbHasTransaction
        public IDbTransaction BeginTransaction()
        {
            return _databaseSession.BeginTransaction();
        }

        public IDbTransaction BeginTransaction(IsolationLevel il)
        {
            return _databaseSession.BeginTransaction(il);
        }
        #endregion

        /// <summary>
        /// Unlike Dispose, Close is forwarded, so an explicit Close does close the owner's
        /// connection.
        /// </summary>
        public void Close()
        {
            _databaseSession.Close();
        }

        public void ChangeDatabase(string databaseName)
        {
            _databaseSession.ChangeDatabase(databaseName);
        }

        public IDbCommand CreateCommand()
        {
            return _databaseSession.CreateCommand();
        }

        public void Open()
        {
            _databaseSession.Open();
        }

        public void SetContextInfo(byte[] contextInfo = null)
        {
            _databaseSession.SetContextInfo(contextInfo);
        }

        public void SetIsolationLevel(IsolationLevel isolationLevel)
        {
            _databaseSession.SetIsolationLevel(isolationLevel);
        }

        /// <summary>
        /// The batch or session comes from the owner and is not wrapped, so disposing it follows
        /// the owner's rules.
        /// </summary>
        public IDatabaseConnection BeginBatch()
        {
            return _databaseSession.BeginBatch();
        }

        public IDatabaseConnection BeginSession()
        {
            return _databaseSession.BeginSession();
        }
    }
}
