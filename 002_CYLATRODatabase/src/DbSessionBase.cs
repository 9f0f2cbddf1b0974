/*
 * A session over a raw connection that remembers context info and isolation level. Each setting is
 * applied at once if the connection is open, and Setup applies the stored values again. BeginBatch
 * hands out batch objects over this session. DatabaseConnection is the concrete cloneable session,
 * built from a given connection or from DbConnectionManager.Current.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;

namespace CYLATRO.Database;

public abstract class DbSessionBase : DbConnectionWithTransactionDecorator, IDatabaseConnection, IDbHasTransaction, IDbSessionInternal
{
    private byte[] _contextInfo;
    private IsolationLevel _isolationLevel = IsolationLevel.Unspecified;

    protected DbSessionBase(IDbConnection connection, DbConnectionDisposalBehavior disposalBehaviour = DbConnectionDisposalBehavior.Dispose) : base(connection, disposalBehaviour)
    {
    }

    public IDbConnection SqlConnection => Connection;

    public void SetContextInfo(byte[] contextInfo = null)
    {
        // An empty array is stored as null, the same as clearing the value.
        _contextInfo = contextInfo?.Length == 0 ? null : contextInfo;
        if (Connection.IsConnectionOpen())
        {
            DbConnectionHelpers.SetContextInfo(Connection, _contextInfo);
        }
    }

    public void SetIsolationLevel(IsolationLevel isolationLevel)
    {
        _isolationLevel = isolationLevel;
        if (Connection.IsConnectionOpen())
        {
            DbConnectionHelpers.SetIsolationLevel(Connection, _isolationLevel);
        }
    }

    public IDatabaseConnection BeginBatch()
    {
        if (Connection.IsConnectionOpen())
        {
            return new DbDummyBatchSession(this);
        }
        return new DbBatchSession(this);
    }

    public IDatabaseConnection BeginSession()
    {
        // The cast throws InvalidCastException for a subclass that is not ICloneable. The clone
        // starts without the stored context info or isolation level.
        var newCon = (IDatabaseConnection)((ICloneable)this).Clone();
        return newCon;
    }

    public void Setup()
    {
        if (_contextInfo != null)
        {
            DbConnectionHelpers.SetContextInfo(Connection, _contextInfo);
        }
        // Only values actually set are applied: Unspecified, and the value 0, are skipped.
        if (_isolationLevel != 0 && _isolationLevel != IsolationLevel.Unspecified)
        {
            DbConnectionHelpers.SetIsolationLevel(Connection, _isolationLevel);
        }
    }
}

public sealed class DatabaseConnection : DbSessionBase, ICloneable
{
    object ICloneable.Clone()
    {
        // The cloned connection is always owned, and disposed, by the new session.
        return new DatabaseConnection((IDbConnection)((ICloneable)Connection).Clone(), true);
    }

    public DatabaseConnection(IDbConnection connection, bool disposeConnection = true) : base(connection, disposeConnection ? DbConnectionDisposalBehavior.Dispose : DbConnectionDisposalBehavior.Nothing)
    {
    }

    /// <summary>
    /// Takes the current connection from the manager and owns it, because disposeConnection
    /// defaults to true.
    /// </summary>
    public DatabaseConnection() : this(DbConnectionManager.Current.GetDbConnection())
    {
    }
}
