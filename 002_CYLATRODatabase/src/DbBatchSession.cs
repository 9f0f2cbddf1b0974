/*
 * Batch sessions wrap a parent connection and forward work to it, so nested operations share one
 * connection. DbBatchSession is created when the parent's connection is not open, and disposing it
 * closes the parent. DbDummyBatchSession is handed out when the connection is already open, and
 * its Dispose does nothing, so the outer batch decides when to close. Close on either type is
 * ignored, and Setup forwards to the parent's IDbSessionInternal implementation.
 */
using System.Data;

namespace CYLATRO.Database;

public abstract class DbBatchSessionBase : IDatabaseConnection, IDbHasTransaction, IDbSessionInternal
{
    /// <summary>
    /// The parent connection, which may itself be another batch.
    /// </summary>
    protected readonly IDatabaseConnection Session;

    protected DbBatchSessionBase(IDatabaseConnection session)
    {
        Session = session;
    }

    public abstract IDatabaseConnection BeginBatch();
    public virtual void Dispose()
    {
    }

    #region IDbHasTransaction
    public IDbTransaction BeginTransaction()
    {
        return Session.BeginTransaction();
    }

    public IDbTransaction BeginTransaction(IsolationLevel il)
    {
        return Session.BeginTransaction(il);
    }
    #endregion

    public void ChangeDatabase(string databaseName)
    {
        Session.ChangeDatabase(databaseName);
    }

    public IDbCommand CreateCommand()
    {
        return Session.CreateCommand();
    }

    public void Open()
    {
        Session.Open();
    }

    public string ConnectionString
    {
        get => Session.ConnectionString;
        set => Session.ConnectionString = value;
    }

    public int ConnectionTimeout => Session.ConnectionTimeout;

    public string Database => Session.Database;

    public ConnectionState State => Session.State;

    public IDbTransaction Transaction => Session.Transaction;

    public IDbConnection SqlConnection => Session.SqlConnection;

    /// <summary>
    /// Ignored so that code inside a batch cannot close the shared connection early.
    /// </summary>
    public void Close()
    {
        // Don't do anything, let the session handle it.
    }

    public void SetContextInfo(byte[] contextInfo = null)
    {
        Session.SetContextInfo(contextInfo);
    }

    public void SetIsolationLevel(IsolationLevel isolationLevel)
    {
        Session.SetIsolationLevel(isolationLevel);
    }

    public IDatabaseConnection BeginSession()
    {
        return Session.BeginSession();
    }
    public void Setup()
    {
        ((IDbSessionInternal)Session).Setup();
    }
}

/// <summary>
/// Fist instantiation of a batch
/// </summary>
internal sealed class DbBatchSession : DbBatchSessionBase
{
    public DbBatchSession(IDatabaseConnection session) : base(session)
    {
    }

    public override void Dispose()
    {
        // When the parent is itself a batch, this reaches the empty Close above, so only a parent
        // that is a real session actually gets closed.
        Session.Close();
    }

    public override IDatabaseConnection BeginBatch()
    {
        // An open connection gets a dummy batch whose disposal leaves it open. A closed one gets a
        // new owning batch nested on this one.
        if (Session.IsConnectionOpen())
        {
            return new DbDummyBatchSession(this);
        }
        return new DbBatchSession(this);
    }
}

/// <summary>
/// Prevents overhead by creating a session object although a batchis already open
/// </summary>
internal sealed class DbDummyBatchSession : DbBatchSessionBase
{
    public DbDummyBatchSession(IDatabaseConnection session) : base(session)
    {
    }

    /// <summary>
    /// Does nothing, so ending an inner batch keeps the outer batch's connection open.
    /// </summary>
    public override void Dispose()
    {
    }

    public override IDatabaseConnection BeginBatch()
    {
        if (Session.IsConnectionOpen())
        {
            return new DbDummyBatchSession(this);
        }
        return new DbBatchSession(this);
    }
}
