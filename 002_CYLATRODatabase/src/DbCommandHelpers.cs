/*
 * Wraps ADO.NET command execution with timeout adjustment, Debug logging of the SQL text and
 * parameters, duration measurement, cancellation and an injected latency step, and turns loose
 * parameter objects into provider parameters. Every Execute method follows the same order:
 * AdjustTimeout, then InitializeLogging (logs the command and starts a Stopwatch), then execution,
 * then LogSuccess or LogError/LogErrorAsync (each stops the same Stopwatch), then the latency
 * simulator on success. Synchronous methods wire the CancellationToken to command.Cancel, while
 * async methods pass it to the provider call. ParseParameters converts an object into IDbValue
 * items, and AddParameter binds them to the command.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Database.Latency;
using log4net;

namespace CYLATRO.Database
{
    /// <summary>
    /// Stateless helpers; the logger and Stopwatch travel between methods as locals and out
    /// parameters, so concurrent calls on different commands share nothing here.
    /// </summary>
    internal static class DbCommandHelpers
    {
        internal static void AdjustTimeout(IDbCommand command, int timeout)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            // 30 seconds is the ADO.NET default CommandTimeout, so a command that was never given
            // a timeout always takes the passed one. A non-default timeout overrides any value. If
            // Sql.DefaultTimeout is passed and the command already has, say, 120, the 120 is kept.
            if (command.CommandTimeout == 30 || timeout != Sql.DefaultTimeout)
            {
                command.CommandTimeout = timeout;
            }
        }

        /// <summary>
        /// Returns the created provider parameters in the order ParseParameters yields them. A
        /// DBNull value yields an empty array and adds nothing.
        /// </summary>
        internal static IDbDataParameter[] AddParameter(IDbCommand command, object value)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            var parameters = new List<IDbDataParameter>();
            foreach (var parameter in ParseParameters(value))
            {
                var dbParameter = command.CreateParameter();
                // Connect receives the fresh provider parameter from the parsed value before it is
                // attached to the command.
                parameter.Connect(dbParameter);
                command.Parameters.Add(dbParameter);

                parameters.Add(dbParameter);
            }

            return parameters.ToArray();
        }

        /// <summary>
        /// Pairs columns and values by position with Zip, so the shorter sequence decides the
        /// count. The optional suffix goes to DbValue.Create for each column. The zipped
        /// IEnumerable&lt;IDbValue&gt; binds to the object overload and passes through
        /// ParseParameters' enumerable branch unchanged.
        /// </summary>
        internal static IDbDataParameter[] AddParameter(IDbCommand command, IEnumerable<IColumnInfo> columns, IEnumerable<object> values, string suffix = null)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            if (columns == null)
            {
                throw new ArgumentNullException(nameof(columns));
            }

            if (values == null)
            {
                throw new ArgumentNullException(nameof(values));
            }

            return AddParameter(
                    command
                    , columns.Zip(values, (column, value) => DbValue.Create(column, value, suffix)));
        }

        /// <summary>
        /// Adds one parameter set per row and returns one array per row. prefixes gives the name
        /// for each position within a row, so a row longer than prefixes throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal static IDbDataParameter[][] AddAnonymousParameter(IDbCommand command, IEnumerable<IEnumerable> values, string[] prefixes)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            if (values == null)
            {
                throw new ArgumentNullException(nameof(values));
            }

            if (prefixes == null)
            {
                throw new ArgumentNullException(nameof(prefixes));
            }

            return values
                    .Select((value, index) => AddParameter(
                            command
                            , value.Cast<object>()
                                    .Select((innervalue, innerindex) =>
                                    {
                                        var name = prefixes[innerindex];
                                        if (name.StartsWith("@") == false)
                                        {
                                            name = '@' + name;
                                        }

                                        return DbValue.Create(
                                                index == 0 ? name : name + index.ToString(CultureInfo.InvariantCulture),
                                                innervalue);
                                    })))
                    .ToArray();
        }

        internal static int ExecuteNonQuery(IDbCommand command, CancellationToken cancellationToken = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            AdjustTimeout(command, timeout);

            InitializeLogging(command, logging, out var logger, out var watch);

            // Disposing the registration at the end of the using block stops later cancellation
            // from calling Cancel on a command that has already finished.
            using (cancellationToken.Register(() => command.Cancel()))
            {
                try
                {
                    var result = command.ExecuteNonQuery();
                    // A negative count (SqlCommand returns -1 for statements that report no row
                    // count) is logged without an AffectedRows part.
                    if (result < 0)
                    {
                        LogSuccess(command, watch, logger);
                    }
                    else
                    {
                        LogSuccess(command, watch, logger, $"AffectedRows: {result}");
                    }
                    // LogSuccess has already stopped the Stopwatch, so the simulated latency is
                    // not included in the logged duration.
                    LatencySimluatorLocator.Instance.Get().SimulateLatency();
                    return result;
                }
                catch (Exception error)
                {
                    LogError(command, error, watch, logger);
                    // A bare throw rethrows the original exception with its stack trace after the
                    // failure is logged.
                    throw;
                }
            }
        }

        internal static async Task<int> ExecuteNonQueryAsync(IDbCommand command, CancellationToken cancellationToken = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            AdjustTimeout(command, timeout);

            InitializeLogging(command, logging, out var logger, out var watch);
            try
            {
                // Requires a DbCommand. Because the cast sits inside the try, a wrong type is
                // logged by LogErrorAsync before it propagates.
                var result = await ((System.Data.Common.DbCommand)command).ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);
                if (result < 0)
                {
                    LogSuccess(command, watch, logger);
                }
                else
                {
                    LogSuccess(command, watch, logger, $"AffectedRows: {result}");
                }
                LatencySimluatorLocator.Instance.Get().SimulateLatency();
                return result;
            }
            catch (Exception ex) when (ex is TaskCanceledException || ex is OperationCanceledException)
            {
                LogCancellationAsync(command, watch, logger);
                throw;
            }
            catch (Exception error)
            {
                LogErrorAsync(command, error, watch, logger);
                throw;
            }
        }

        internal static T ExecuteScalar<T>(IDbCommand command, CancellationToken cancellationToken = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            AdjustTimeout(command, timeout);

            InitializeLogging(command, logging, out var logger, out var watch);

            using (cancellationToken.Register(() => command.Cancel()))
            {
                try
                {
                    var value = command.ExecuteScalar();
                    // Both null (no rows) and DBNull (a NULL column) map to default(T). For
                    // example, T = int gives 0. Otherwise the cast is an unboxing, so T must match
                    // the boxed type the provider returns, or be its nullable form.
                    var result = value != DBNull.Value && value != null
                            ? (T)value
                            : default(T);

                    LogSuccess(command, watch, logger, $"Result: {result}");

                    LatencySimluatorLocator.Instance.Get().SimulateLatency();

                    return result;
                }
                catch (Exception error)
                {
                    LogError(command, error, watch, logger);
                    throw;
                }
            }
        }

        internal static async Task<T> ExecuteScalarAsync<T>(IDbCommand command, CancellationToken cancellationToken = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            AdjustTimeout(command, timeout);

            InitializeLogging(command, logging, out var logger, out var watch);
            try
            {
                var value = await ((System.Data.Common.DbCommand)command).ExecuteScalarAsync(cancellationToken).ConfigureAwait(false);
                var result = value != DBNull.Value && value != null
                        ? (T)value
                        : default(T);
                LogSuccess(command, watch, logger, $"(A) Result: {result}");
                LatencySimluatorLocator.Instance.Get().SimulateLatency();
                return result;
            }
            catch (Exception ex) when (ex is TaskCanceledException || ex is OperationCanceledException)
            {
                LogCancellationAsync(command, watch, logger);
                throw;
            }
            catch (Exception error)
            {
                LogErrorAsync(command, error, watch, logger);
                throw;
            }
        }

        internal static DataTable ExecuteDataTable(IDbCommand command, CancellationToken cancellationToken = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }
            
            // The table is created before execution, so a failure discards a partly filled table
            // rather than returning it.
            var result = new DataTable();

            AdjustTimeout(command, timeout);

            InitializeLogging(command, logging, out var logger, out var watch);

            using (cancellationToken.Register(() => command.Cancel()))
            {
                try
                {
                    // Requires a SqlCommand. Fill opens and closes the connection itself if it is
                    // closed.
                    using (var adapter = new SqlDataAdapter((SqlCommand)command))
                    {
                        adapter.Fill(result);
                    }

                    LogSuccess(command, watch, logger);

                    LatencySimluatorLocator.Instance.Get().SimulateLatency();

                    // Parameters are cleared only after a successful fill. On failure they stay on
                    // the command for the caller.
                    command.Parameters.Clear();

                    return result;
                }
                catch (Exception error)
                {
                    LogError(command, error, watch, logger);
                    throw;
                }
            }
        }

        internal static IDataReader ExecuteReader(IDbCommand command, CancellationToken cancellationToken = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            AdjustTimeout(command, timeout);

            InitializeLogging(command, logging, out var logger, out var watch);

            // Checked after the command has been logged but before execution, so an already
            // cancelled token never runs the query.
            cancellationToken.ThrowIfCancellationRequested();

            using (cancellationToken.Register(() => command.Cancel()))
            {
                try
                {
                    // The caller owns and must dispose the returned reader. The cancel
                    // registration ends when this method returns, so cancelling during row reading
                    // does not call Cancel here.
                    var result = command.ExecuteReader();
                    // The Stopwatch stops when the reader is returned, so the logged duration
                    // excludes reading the rows.
                    LogSuccess(command, watch, logger, "(bis zum Reader)");
                    LatencySimluatorLocator.Instance.Get().SimulateLatency();
                    return result;
                }
                catch (Exception error)
                {
                    LogError(command, error, watch, logger);
                    throw;
                }
            }
        }

        internal static async Task<SqlDataReader> ExecuteReaderAsync(IDbCommand command, CancellationToken token = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {

            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            AdjustTimeout(command, timeout);

            InitializeLogging(command, logging, out var logger, out var watch);
            try
            {
                // Requires a SqlCommand, and the token is passed directly to ExecuteReaderAsync.
                var result = await ((SqlCommand)command).ExecuteReaderAsync(token).ConfigureAwait(false);
                LogSuccess(command, watch, logger, "(bis zum Reader)(A)");
                LatencySimluatorLocator.Instance.Get().SimulateLatency();
                return result;
            }
            catch (Exception ex) when (ex is TaskCanceledException || ex is OperationCanceledException)
            {
                LogCancellationAsync(command, watch, logger);
                throw;
            }
            catch (Exception error)
            {
                LogErrorAsync(command, error, watch, logger);
                throw;
            }
        }

        internal static string GetLogString(IDbCommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            // Output is the command text followed by one line per parameter. The Cast expects
            // every parameter to be a DbParameter.
            if (command.Parameters != null && command.Parameters.Count > 0)
            {
                return command.CommandText + Environment.NewLine + string.Join(
                        Environment.NewLine,
                        command.Parameters.Cast<System.Data.Common.DbParameter>().Select(p => p.GetLogString()));
            }

            return command.CommandText;
        }

        /// <summary>
        /// Checks run in order, and the first match wins. The enumerable check comes after the
        /// scalar and single-parameter checks, so a string is rejected rather than enumerated.
        /// </summary>
        internal static IEnumerable<IDbValue> ParseParameters(object value)
        {
            if (value == null || ReferenceEquals(value, DBNull.Value))
            {
                return Array.Empty<IDbValue>();
            }

            if (value.GetType().IsPrimitive || value is string || value is decimal)
            {
                // Primitives, strings and decimals carry no name, so they are rejected with
                // InvalidOperationException. A caller must wrap them in an IDbValue or a named
                // object.
                throw new InvalidOperationException();
            }

            if (value is IDbValue dbValue)
            {
                return new[] { dbValue };
            }

            if (value is IDbDataParameter dbDataParameter)
            {
                return new[] { DbValue.Create(dbDataParameter) };
            }

            if (value is IWrappedSqlParameter wrappedSqlParameter)
            {
                return new[] { DbValue.Create(wrappedSqlParameter.Parameter) };
            }
#pragma warning disable CA1062
            // Each item is mapped on its own: wrapped parameters, SqlParameter, other
            // IDataParameter, IDbValue and KeyValuePair<string, object>. This lets a
            // Dictionary<string, object> produce one named parameter per entry. An empty sequence
            // yields an empty list.
            if (value is IEnumerable enumerable)
            {
                var list = enumerable.Cast<object>()
                                     .Select(item =>
                                     {
                                         if (item is IWrappedSqlParameter wrapped)
                                         {
                                             return DbValue.Create(wrapped.Parameter);
                                         }

                                         // SqlParameter is tested before the general
                                         // IDataParameter, so DbValue.Create is called with the
                                         // more specific static type.
                                         if (item is SqlParameter sqlParameter)
                                         {
                                             return DbValue.Create(sqlParameter);
                                         }

                                         if (item is IDataParameter dataParameter)
                                         {
                                             return DbValue.Create(dataParameter);
                                         }

                                         if (item is IDbValue dbValue)
                                         {
                                             return dbValue;
                                         }

                                         if (item is KeyValuePair<string, object> keyValuePair)
                                         {
                                             return DbValue.Create(keyValuePair.Key, keyValuePair.Value);
                                         }

                                         return null;
                                     })
                                     .ToList();

                // One unmappable item makes the whole value fall back to reflection over the
                // collection object's own public properties. The items that did map are then
                // ignored.
                if (list.Contains(null))
                {
                    return value.GetType().GetProperties().Select(propertyInfo =>
                    {
                        var propertyValue = propertyInfo.GetValue(value);

                        return DbValue.Create(
                                propertyInfo.GetCustomAttribute<ColumnAttribute>(true)
                                        ?.Name
                                ?? propertyInfo.Name
                                , propertyValue
                                , propertyValue == null || Equals(propertyValue, DBNull.Value)
                                        ? propertyInfo.PropertyType
                                        : propertyValue.GetType()
                                , propertyInfo.GetCustomAttribute<MaxLengthAttribute>(true)?.Length
                                , ParameterDirection.Input);
                    });
                }
                else
                {
                    return list;
                }
            }
            // Each public property becomes an input parameter. Its name comes from
            // ColumnAttribute, otherwise the property name. Its type is the runtime value's type,
            // or the declared type when the value is null or DBNull. Its size comes from
            // MaxLengthAttribute. For example, new { Id = 5, Name = (string)null } gives Id as
            // Int32 and Name as String with a null value. The Select is deferred, so property
            // getters run only when AddParameter enumerates the result.
            return value.GetType().GetProperties().Select(propertyInfo =>
            {
                var propertyValue = propertyInfo.GetValue(value);

                return DbValue.Create(
                        propertyInfo.GetCustomAttribute<ColumnAttribute>(true)
                                ?.Name
                        ?? propertyInfo.Name
                        , propertyValue
                        , propertyValue == null || Equals(propertyValue, DBNull.Value)
                                ? propertyInfo.PropertyType
                                : propertyValue.GetType()
                        , propertyInfo.GetCustomAttribute<MaxLengthAttribute>(true)?.Length
                        , ParameterDirection.Input);
            });
#pragma warning restore CA1062
        }

        /// <summary>
        /// Stops the Stopwatch and logs the elapsed time at Warn level. The "(A)" marker identifies
        /// entries written by the async paths.
        /// </summary>
        internal static void LogCancellationAsync(IDbCommand command, Stopwatch watch, ILog logger)
        {
            watch.Stop();

            logger.WarnFormat(
                    "Dauer: {0}ms (A), Vorgang abgebrochen"
                    , watch.ElapsedMilliseconds);
        }

        /// <summary>
        /// Stops the Stopwatch and attaches the exception to the command through AppendErrorDetails
        /// before logging. A null error is logged as "unknown".
        /// </summary>
        internal static void LogError(IDbCommand command, Exception error, Stopwatch watch, ILog logger)
        {
            watch.Stop();

            if (error != null)
            {
                command.AppendErrorDetails(error);
            }

            logger.WarnFormat(
                    "Dauer: {0}ms, Error: {1}"
                    , watch.ElapsedMilliseconds
                    , error == null ? "unknown" : error.Message);
        }

        /// <summary>
        /// Same as LogError, but the message carries the "(A)" marker used by the async paths.
        /// </summary>
        internal static void LogErrorAsync(IDbCommand command, Exception error, Stopwatch watch, ILog logger)
        {
            watch.Stop();

            if (error != null)
            {
                command.AppendErrorDetails(error);
            }

            logger.WarnFormat(
                    "Dauer: {0}ms (A), Error: {1}"
                    , watch.ElapsedMilliseconds
                    , error == null ? "unknown" : error.Message);
        }

        /// <summary>
        /// The command text and parameters are logged at Debug before the Stopwatch starts, so
        /// building the log string is not counted in the duration.
        /// </summary>
        private static void InitializeLogging(IDbCommand command, DbLoggingOptions logging, out ILog logger, out Stopwatch watch)
        {
            logger = Sql.GetLogger(logging);

            watch = new Stopwatch();

            logger.DebugFormat("{0}", GetLogString(command));

            watch.Restart();
        }

        /// <summary>
        /// The optional message is appended after the duration only when it is non-empty.
        /// </summary>
        internal static void LogSuccess(IDbCommand command, Stopwatch watch, ILog logger, string successMessage = null)
        {
            watch.Stop();

            if (string.IsNullOrEmpty(successMessage))
            {
                logger.DebugFormat("Dauer: {0}ms", watch.ElapsedMilliseconds);
            }
            else
            {
                logger.DebugFormat(
                        "Dauer: {0}ms, {1}"
                        , watch.ElapsedMilliseconds
                        , successMessage);
            }
        }
    }
}
