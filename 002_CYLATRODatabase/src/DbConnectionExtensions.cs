/*
 * Extension methods on IDbConnection that check their arguments, produce or prepare an IDbCommand,
 * and run it by passing a DbCommandHelpers call as a delegate to DbConnectionHelpers.Execute or
 * ExecuteAsync. Overloads that take query text build the command with BuildCommand and dispose it
 * through a using declaration when the method ends. Overloads that take a ready command first call
 * AssignCommand, which fills in the connection and the current transaction, and they leave
 * disposal to the caller. Reader and multi-result paths hand the command to a wrapper object
 * instead, because the results are read after the method has returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CYLATRO.Database
{
    /// <summary>
    /// Every member is an extension on IDbConnection, so it can be called on a plain provider
    /// connection or on an IDatabaseConnection wrapper; AssignCommand resolves the wrapper to its
    /// SqlConnection where it has one.
    /// </summary>
    public static class DbConnectionExtensions
    {
        public static int ExecuteNonQuery(this IDbConnection connection, string query, object? parameters = null, CancellationToken cancellationToken = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            // Both null and the empty string are rejected, so "" fails here and is never sent to
            // BuildCommand.
            if (string.IsNullOrEmpty(query))
            {
                throw new ArgumentException("Value cannot be null or empty.", nameof(query));
            }

            // BuildCommand gets the default timeout and no token; the caller's timeout, token and
            // logging options go to DbCommandHelpers.ExecuteNonQuery instead.
            using var command =
                connection.BuildCommand(query, parameters, Sql.DefaultTimeout, CancellationToken.None);

            // Execute returns the int directly, so the delegate has finished before the using
            // declaration disposes the command at the end of the method.
            return DbConnectionHelpers.Execute(connection, () => DbCommandHelpers.ExecuteNonQuery(command, cancellationToken, timeout, logging));
        }

        public static int ExecuteNonQuery(this IDbConnection connection, IDbCommand command, CancellationToken cancellationToken = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (command is null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            // Unlike the query-text overload, this path passes the caller's timeout into
            // AssignCommand, which calls AdjustTimeout on the command before it runs.
            connection.AssignCommand(command, timeout);
            return DbConnectionHelpers.Execute(connection, () => DbCommandHelpers.ExecuteNonQuery(command, cancellationToken, timeout, logging));
        }

        public static int ExecuteNonQuery(this IDbConnection connection, string query, params DbParameter[] parameters)
        {
            // The cast to object is needed: without it the DbParameter[] argument would bind to
            // this params overload again and recurse. With the cast it binds to the overload
            // taking object? parameters, which gives the array to BuildCommand.
            return connection.ExecuteNonQuery(query, (object) parameters);
        }

        public static Task<int> ExecuteNonQueryAsync(this IDbConnection connection, string query, object? parameters = null)
        {
            return connection.ExecuteNonQueryAsync(query, parameters, CancellationToken.None);
        }

        public static async Task<int> ExecuteNonQueryAsync(this IDbConnection connection, string query, object? parameters, CancellationToken cancellationToken)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (string.IsNullOrEmpty(query))
            {
                throw new ArgumentException("Value cannot be null or empty.", nameof(query));
            }

            using var command =
               connection.BuildCommand(query, parameters, Sql.DefaultTimeout, CancellationToken.None);
            // The await sits inside the scope of the using declaration, so the command is disposed
            // only after the asynchronous execution completes. Returning the task without awaiting
            // would dispose it while it might still be running.
            return await DbConnectionHelpers.ExecuteAsync(connection, () => DbCommandHelpers.ExecuteNonQueryAsync(command, cancellationToken), cancellationToken).ConfigureAwait(false);
        }

        public static Task<int> ExecuteNonQueryAsync(this IDbConnection connection, IDbCommand command)
        {
            return connection.ExecuteNonQueryAsync(command, CancellationToken.None);
        }

        public static Task<int> ExecuteNonQueryAsync(this IDbConnection connection, IDbCommand command, CancellationToken cancellationToken, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (command is null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            connection.AssignCommand(command);
            // No using here and no await: the command belongs to the caller, so the task can be
            // returned directly without risk of early disposal.
            return DbConnectionHelpers.ExecuteAsync(connection, () => DbCommandHelpers.ExecuteNonQueryAsync(command, cancellationToken, timeout, logging), cancellationToken);
        }

        public static T ExecuteScalar<T>(this IDbConnection connection, IDbCommand command, CancellationToken cancellationToken = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (command is null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            connection.AssignCommand(command);
            return DbConnectionHelpers.Execute(connection, () => DbCommandHelpers.ExecuteScalar<T>(command, cancellationToken, timeout, logging));
        }

        public static T ExecuteScalar<T>(this IDbConnection connection, string query, params DbParameter[] parameters)
        {
            // A null params array becomes an empty sequence. Because IEnumerable<DbParameter> is
            // not DbParameter[], the call binds to the ExecuteScalar<T> overload taking object?
            // parameters rather than to this one.
            return connection.ExecuteScalar<T>(query, parameters ?? Enumerable.Empty<DbParameter>());
        }

        public static Task<T> ExecuteScalarAsync<T>(this IDbConnection connection, string query, object? parameters = null)
        {
            return connection.ExecuteScalarAsync<T>(query, parameters, CancellationToken.None);
        }

        public static T ExecuteScalar<T>(this IDbConnection connection, string query, object? parameters = null, CancellationToken cancellationToken = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (string.IsNullOrEmpty(query))
            {
                throw new ArgumentException("Value cannot be null or empty.", nameof(query));
            }

            // The command comes from the query text and the parameters object, and it is disposed
            // once Execute has returned the scalar value.
            using var command = connection.BuildCommand(query, parameters, Sql.DefaultTimeout, CancellationToken.None);
            return DbConnectionHelpers.Execute(connection, () => DbCommandHelpers.ExecuteScalar<T>(command, cancellationToken, timeout, logging));
        }

        public static async Task<T> ExecuteScalarAsync<T>(this IDbConnection connection, string query, object? parameters, CancellationToken cancellationToken, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (string.IsNullOrEmpty(query))
            {
                throw new ArgumentException("Value cannot be null or empty.", nameof(query));
            }

            using var command =
                connection.BuildCommand(query, parameters, Sql.DefaultTimeout, CancellationToken.None);

            // As with the async non-query path, awaiting inside the method keeps the built command
            // alive until ExecuteScalarAsync<T> completes.
            return await DbConnectionHelpers.ExecuteAsync(connection, () => DbCommandHelpers.ExecuteScalarAsync<T>(command, cancellationToken, timeout, logging), cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// A call such as connection.ExecuteNonQuery(command) picks this overload over the one with
        /// optional arguments. It passes only the command, so DbCommandHelpers applies its own
        /// defaults for token, timeout and logging.
        /// </summary>
        public static int ExecuteNonQuery(this IDbConnection connection, IDbCommand command)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (command is null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            connection.AssignCommand(command);
            return DbConnectionHelpers.Execute(connection, () => DbCommandHelpers.ExecuteNonQuery(command));
        }

        public static Task<T> ExecuteScalarAsync<T>(this IDbConnection connection, IDbCommand command, CancellationToken cancellationToken, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (command is null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            connection.AssignCommand(command);
            return DbConnectionHelpers.ExecuteAsync(connection, () => DbCommandHelpers.ExecuteScalarAsync<T>(command, cancellationToken, timeout, logging), cancellationToken);
        }

        [Obsolete]
        public static DataTable ExecuteDataTable(this IDbConnection connection, IDbCommand command, CancellationToken cancellationToken = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (command is null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            // The command is bound to this connection and its transaction before DataTable filling
            // starts.
            connection.AssignCommand(command);
            return DbConnectionHelpers.Execute(connection, () => DbCommandHelpers.ExecuteDataTable(command, cancellationToken, timeout, logging));
        }

        public static DataTable ExecuteDataTable(this IDbConnection connection, string query, IEnumerable<DbParameter> parameters)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            // The parameters are checked before the query, so a call where both are invalid
            // reports parameters first.
            if (parameters is null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            if (string.IsNullOrEmpty(query))
            {
                throw new ArgumentException("Value cannot be null or empty.", nameof(query));
            }

            using var command = connection.BuildCommand(query, parameters);
            return DbConnectionHelpers.Execute(connection, () => DbCommandHelpers.ExecuteDataTable(command));
        }

        public static IDataReader ExecuteReader(this IDbConnection connection, IDbCommand command, CancellationToken cancellationToken = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (command is null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            connection.AssignCommand(command);

            // When the connection is already open, the provider reader is returned as is.
            // Otherwise the reader is wrapped in DisposeCommandAfterUsageDataReaderDecorator
            // together with the command and true, and Execute is called with keepAlive: true,
            // because the reader is consumed after this method returns.
            return (connection.IsConnectionOpen()
                       ? DbConnectionHelpers.Execute(connection, () => DbCommandHelpers.ExecuteReader(command, cancellationToken, timeout, logging))
                       : DbConnectionHelpers.Execute(connection, () => new DisposeCommandAfterUsageDataReaderDecorator(DbCommandHelpers.ExecuteReader(command, cancellationToken, timeout, logging), command, true), keepAlive: true)
                   )!;
        }

        public static IDatabaseResult QueryMultiple(this IDbConnection connection, string query, params DbParameter[] parameters)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (string.IsNullOrEmpty(query))
            {
                throw new ArgumentException("Value cannot be null or empty.", nameof(query));
            }

            if (parameters is null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            // The built command is not disposed here. It goes to the command overload, which
            // assigns the connection again (a no-op for an already set connection) and hands
            // ownership to DatabaseResult.
            return connection.QueryMultiple(connection.BuildCommand(query, parameters));
        }

        public static IDatabaseResult QueryMultiple(this IDbConnection connection, string query, IEnumerable<DbParameter> parameters)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (string.IsNullOrEmpty(query))
            {
                throw new ArgumentException("Value cannot be null or empty.", nameof(query));
            }

            if (parameters is null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            return connection.QueryMultiple(connection.BuildCommand(query, parameters));
        }

        public static IDatabaseResult QueryMultiple(this IDbConnection connection, IDbCommand command)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (command is null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            connection.AssignCommand(command);
            // Execution is deferred to DatabaseResult, which keeps the command; nothing in this
            // method runs the query or disposes the command.
            return new DatabaseResult(command);
        }

        public static IDbCommand CreateCommand(this IDbConnection connection, string query, int timeout = Sql.DefaultTimeout)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            // Only null is rejected here, so an empty query string still produces a command,
            // unlike the Execute overloads.
            if (query is null)
            {
                throw new ArgumentNullException(nameof(query));
            }

            // The command is built with no parameters object and no cancellation token; only the
            // timeout comes from the caller.
            return connection.BuildCommand(query, null, timeout, CancellationToken.None);
        }

        public static IDbTransaction? GetCurrentTransaction(this IDbConnection? connection)
        {
            // The result is null both for a null connection and for a connection that does not
            // implement IDbHasTransaction.
            return (connection as IDbHasTransaction)?.Transaction;
        }

        public static bool IsConnectionOpen(this IDbConnection connection)
        {
            // Connecting, Executing and Fetching count as open, and Closed and Broken count as not
            // open. Any other value, including a bitwise combination of ConnectionState flags,
            // reaches the discard arm and throws.
            return connection.State switch
            {
                ConnectionState.Closed => false,
                ConnectionState.Open => true,
                ConnectionState.Connecting => true,
                ConnectionState.Executing => true,
                ConnectionState.Fetching => true,
                ConnectionState.Broken => false,
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        /// <summary>
        /// A call with only a query binds to this overload rather than to the one with an optional
        /// timeout, because C# prefers the candidate that needs no default arguments. This overload
        /// does not check the query itself.
        /// </summary>
        public static IDbCommand CreateCommand(this IDbConnection connection, string query)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            return connection.BuildCommand(query);
        }

        public static IDatabaseConnection GetBatch(this IDbConnection connection)
        {
            // An existing IDatabaseConnection is reused. Any other connection is wrapped in a new
            // DatabaseConnection before BeginBatch is called, and the batch object is returned.
            var databaseConnection = connection as IDatabaseConnection ?? new DatabaseConnection(connection);
            return databaseConnection.BeginBatch();
        }

        public static int ExecuteStoredProcedure(this IDbConnection connection, string procedureName, object parameters)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (string.IsNullOrEmpty(procedureName))
            {
                throw new ArgumentException("Value cannot be null or empty.", nameof(procedureName));
            }

            using var command = connection.BuildCommand(procedureName, parameters);
            // The procedure name is the command text; setting CommandType afterwards makes the
            // provider call it as a stored procedure.
            command.CommandType = CommandType.StoredProcedure;

            // A ReturnValue parameter named @RETURN_VALUE of type Int32 is appended after the
            // parameters from BuildCommand, so it captures the procedure's integer return code.
            var returnParameter = command.CreateParameter();
            returnParameter.ParameterName = "@RETURN_VALUE";
            returnParameter.DbType = DbType.Int32;
            returnParameter.Direction = ParameterDirection.ReturnValue;

            command.Parameters.Add(returnParameter);

            return DbConnectionHelpers.Execute(connection, () =>
            {
                DbCommandHelpers.ExecuteNonQuery(command);
                // The value is read inside the delegate, after execution, when the provider has
                // filled it in. If Value is null, the int? cast gives null and GetValueOrDefault
                // turns it into 0.
                return ((int?) returnParameter.Value).GetValueOrDefault();
            });
        }

        public static async Task<int> ExecuteStoredProcedureAsync(this IDbConnection connection, string procedureName, object parameters)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (string.IsNullOrEmpty(procedureName))
            {
                throw new ArgumentException("Value cannot be null or empty.", nameof(procedureName));
            }

            using var command = connection.BuildCommand(procedureName, parameters);
            command.CommandType = CommandType.StoredProcedure;

            var returnParameter = command.CreateParameter();
            returnParameter.ParameterName = "@RETURN_VALUE";
            returnParameter.DbType = DbType.Int32;
            returnParameter.Direction = ParameterDirection.ReturnValue;

            command.Parameters.Add(returnParameter);

            // CancellationToken.None is passed, so this method offers no way to cancel the stored
            // procedure call.
            return await DbConnectionHelpers.ExecuteAsync(connection, async () =>
            {
                await DbCommandHelpers.ExecuteNonQueryAsync(command).ConfigureAwait(false);
                // The return parameter is read only after ExecuteNonQueryAsync has completed, so
                // it holds the procedure's result.
                return await Task.FromResult(((int?) returnParameter.Value).GetValueOrDefault()).ConfigureAwait(false);
            }, CancellationToken.None).ConfigureAwait(false);
        }

        public static IList<T> QueryStoredProcedure<T>(this IDbConnection connection, string procedureName, object parameters) where T : new()
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (string.IsNullOrEmpty(procedureName))
            {
                throw new ArgumentException("Value cannot be null or empty.", nameof(procedureName));
            }

            using var command = connection.BuildCommand(procedureName, parameters);
            command.CommandType = CommandType.StoredProcedure;

            // The using declaration disposes the command when this method returns, so Query<T>
            // must have produced its list from the command before that point.
            return connection.Query<T>(command);
        }

        /// <summary>
        /// Sets the Connection and Transaction for the command.
        /// </summary>
        public static void AssignCommand(this IDbConnection connection, IDbCommand command, int timeout = Sql.DefaultTimeout)
        {
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (command is null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            // AdjustTimeout runs on every call, even when the command already has its connection
            // and transaction.
            command.AdjustTimeout(timeout);

            // An existing Connection is never replaced. For an IDatabaseConnection the underlying
            // SqlConnection is used, and the wrapper itself is used when SqlConnection is null.
            if (command.Connection is null)
            {
                command.Connection = (connection as IDatabaseConnection)?.SqlConnection ?? connection;
            }

            var transaction =
                connection.GetCurrentTransaction();

            // A transaction already on the command is kept. The connection's current transaction
            // is filled in only when the command has none, so commands run inside an open
            // transaction enlist without extra code.
            if (command.Transaction is null && transaction is not null)
            {
                command.Transaction = transaction;
            }
        }

        public static SelectionQueryBuilder<T> Select<T>(this IDbConnection connection) where T : new()
        {
            // Nothing is executed here; the returned SelectionQueryBuilder<T> only carries the
            // connection for later use.
            return new SelectionQueryBuilder<T>().WithConnection(connection);
        }
    }
}
