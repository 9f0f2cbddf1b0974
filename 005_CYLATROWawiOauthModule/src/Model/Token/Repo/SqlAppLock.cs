/*
 * Holds a named exclusive SQL Server application lock on its own connection and releases it when
 * disposed. Acquire opens the connection and calls sp_getapplock with session ownership, so the
 * lock belongs to the connection rather than to a transaction. It returns the instance as
 * IDisposable. Dispose releases the lock if it is held and then closes the connection.
 */
using System.Data;
using System.Transactions;
using CYLATRO.Database;
using System.Data.SqlClient;

namespace CYLATRO.Wawi.Oauth.Module.Model.Token.Repo;

internal class SqlAppLock : IDisposable
{
    private readonly SqlConnection _connection;
    private bool _isLocked;

    public SqlAppLock(SqlConnection connection, string lockId)
    {
        _connection = connection;
        LockId = lockId;
    }

    public string LockId { get; }

    public static IDisposable Acquire(string lockId, TimeSpan timeout)
    {
        using TransactionScope _ = new (TransactionScopeOption.Suppress);

        SqlConnection connection = DbConnectionManager.Current.GetDbConnection();

        SqlAppLock self = new(connection, lockId);

        int result;

        try
        {
            connection.Open();

            var command = new SqlCommand("sp_getapplock", self._connection)
            {
                CommandType = CommandType.StoredProcedure,
                CommandTimeout = (int)timeout.TotalSeconds
            };

            command.Parameters.AddWithValue("Resource", self.LockId);
            command.Parameters.AddWithValue("LockMode", "Exclusive");
            command.Parameters.AddWithValue("LockOwner", "Session");
            command.Parameters.AddWithValue("LockTimeout", (int)timeout.TotalMilliseconds);

            var returnValue = command.Parameters.Add("ReturnValue", SqlDbType.Int);
            returnValue.Direction = ParameterDirection.ReturnValue;

            command.ExecuteNonQuery();

            // sp_getapplock returns 0 or 1 when the lock is granted and a negative code when it
            // fails.
            result = (int)returnValue.Value;
        }
        catch
        {
            // No lock is held on this path, so the connection is only disposed before the
            // exception is rethrown.
            connection.Dispose();
            throw;
        }

        if (result < 0)
        {
            // _isLocked is still false here, so Dispose only closes the connection.
            self.Dispose();
            throw new InvalidOperationException($"Lock failed with code '{result}'");
        }

        self._isLocked = true;
        return self;
    }

    private void ReleaseLock()
    {
        using TransactionScope _ = new (TransactionScopeOption.Suppress);

        var command = new SqlCommand("sp_releaseapplock", _connection)
        {
            CommandType = CommandType.StoredProcedure
        };

        command.Parameters.AddWithValue("Resource", LockId);
        command.Parameters.AddWithValue("LockOwner", "Session");

        command.ExecuteNonQuery();
        _isLocked = false;
        // Closing here makes Dispose see a closed state and skip a second close.
        _connection.Close();
        _connection.Dispose();
    }

    public void Dispose()
    {
        if (_isLocked)
        {
            ReleaseLock();
        }

        // Covers instances whose lock was never taken but whose connection is still open.
        if (_connection is { State: not ConnectionState.Closed })
        {
            _connection.Close();
            _connection.Dispose();
        }
    }
}
