/*
 * Runs database calls inside a retry loop and attaches diagnostic data to the failures that are
 * passed on. Execute and ExecuteAsync open the connection when needed, invoke the supplied
 * delegate and sort any exception through the private predicates. Each predicate looks at the
 * SqlError entries of every SqlException found in the exception's flattened inner exceptions.
 * Depending on the match, the loop rethrows, retries after a short pause, raises the
 * connection-lost event, or converts the error into a SolvableException. Errors that are passed on
 * get the masked connection string and, for deadlocks, a server report through AppendErrorDetails,
 * and connections that were closed on entry are closed again unless keepAlive is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Database;
using CYLATRO.Shared.Exceptions;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Database
{
    // Einige der Sonderbehandlungen, die wir für die nackte .NET Verbindung zum SQL-Server haben, möchten wir auch
    // außerhalb des Verbindungs-Objektes wiederverwenden können. Dafür werden sie in diese interne Klasse ausgelagert.
    internal static class DbConnectionHelpers
    {
        #region constants

        /// <summary>
        /// Retry budget per Execute or ExecuteAsync call. It is decremented once per pass that
        /// neither returns nor throws, and the first failure seen at zero is rethrown. Counting
        /// through: 5, 4, 3, 2, 1, 0 allows five retries, so the delegate runs at most six times.
        /// </summary>
        const int MaxDbRetries = 5;
        /// <summary>
        /// Link to the cleanup instructions. It is used both inside the message text and as a
        /// separate argument to SolvableException.
        /// </summary>
        const string DatabaseCleanupGuideUrl = "https://guide.example/wawi/datenbank/datenbank-bereinigen";

        #endregion

        #region public methods


        /// <summary>
        /// Unwraps to the SqlConnection because IDbConnection only offers a synchronous Open, and
        /// the async open with cancellation exists on the SqlClient type.
        /// </summary>
        public static async Task OpenAsync(IDbConnection connection, CancellationToken cancellationToken)
        {
            await GetSqlConnection(connection).OpenAsync(cancellationToken).ConfigureAwait(false);
        }

        #endregion

        #region internal methods

        /// <summary>
        /// Stores diagnostics in the exception's Data dictionary and sets the "WasHandled" marker.
        /// The retry loops rethrow a marked exception untouched instead of classifying it a second
        /// time.
        /// </summary>
        internal static void AppendErrorDetails(
            this IDbConnection connection,
            Exception error)
        {
            if (connection == null) throw new ArgumentNullException(nameof(connection));
            if (error == null) throw new ArgumentNullException(nameof(error));

            string connectionString;
            // The string is parsed twice, once for the copy and once to read the original
            // password. Regex then replaces every character of the password with '*', so a
            // 6-character password becomes "******" and only its length stays visible. If parsing
            // fails, the parse message is stored instead, so collecting details does not itself
            // throw.
            try
            {
                var connectionStringBuilder = new SqlConnectionStringBuilder(connection.ConnectionString)
                {
                    Password = Regex.Replace(
                        new SqlConnectionStringBuilder(connection.ConnectionString).Password,
                        ".",
                        "*")
                };
                connectionString = connectionStringBuilder.ToString();
            }
            catch (Exception e)
            {
                connectionString = "FEHLER: " + e.Message;
            }

            error.Data["WasHandled"] = true;
            error.Data["ConnectionString"] = connectionString;
            // Fetching the deadlock report runs another query on the same connection, so it is
            // only done for errors classified as deadlocks.
            if (IsDeadlock(error))
            {
                error.Data["DeadlockReport"] = connection.GetDeadlockReport();
            }
        }

        /// <summary>
        /// Returns a lazy sequence and walks the exception chain again for every predicate that
        /// enumerates it. If no SqlException is present, the sequence is empty and every predicate
        /// below returns false.
        /// </summary>
        private static IEnumerable<SqlError> GetSqlErrors(Exception error)
        {
            if (error == null)
                throw new ArgumentNullException(nameof(error));

            return error
                .FlattenInnerExceptions()
                .OfType<SqlException>()
                .SelectMany((sqlException) => sqlException.Errors.Cast<SqlError>());
        }

        private static bool IsDeadlock(Exception error)
        {
            if (error == null)
                throw new ArgumentNullException(nameof(error));

            var sqlErrors = GetSqlErrors(error);

            // Matches error number 1205, or a number-50000 error whose message contains one of the
            // listed markers. The text check is case-sensitive, which is why both spellings of the
            // word are tested.
            return sqlErrors.Any((sqlError) => sqlError.Number == 1205 || (sqlError.Number == 50000 && (sqlError.Message.Contains("#spReservierungAktualisierenBestellPositionen") || sqlError.Message.Contains("Deadlock") || sqlError.Message.Contains("deadlock"))));
        }

        private static bool IsConnectionLost(Exception error)
        {
            if (error == null)
                throw new ArgumentNullException(nameof(error));

            // A single SqlError with severity class 20 or higher, or with a negative number, is
            // enough to treat the error as a lost connection.
            return GetSqlErrors(error).Any((sqlError) => sqlError.Class >= 20 || sqlError.Number < 0);
        }

        private static bool IsHDDOutOfSpace(Exception error)
        {
            if (error == null)
                throw new ArgumentNullException(nameof(error));

            // Only error number 1101 selects the disk-space message in the retry loops.
            return GetSqlErrors(error).Any((sqlError) => sqlError.Number == 1101);
        }

        private static bool IsLicenseOutOfSpace(Exception error)
        {
            if (error == null)
                throw new ArgumentNullException(nameof(error));

            // Only error number 1827 selects the license-limit message in the retry loops.
            return GetSqlErrors(error).Any((sqlError) => sqlError.Number == 1827);
        }

        /// <summary>
        /// Reads the newest deadlock graph from the server's system_health ring buffer, taking
        /// TOP(1) by event timestamp in descending order. This method never throws: an empty result
        /// becomes a fixed placeholder text and a failing query becomes an error text, so
        /// AppendErrorDetails can rely on getting a string.
        /// </summary>
        private static string GetDeadlockReport(this IDbConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException(nameof(connection));

            const string sqlQuery = @"
SELECT TOP(1)
  xed.query('(data/value/deadlock)[1]') AS DeadLockGraph
FROM
(
  SELECT CAST([target_data] AS XML) AS Target_Data
  FROM sys.dm_xe_session_targets AS xt
  INNER JOIN sys.dm_xe_sessions AS xs
  ON xs.address = xt.event_session_address
  WHERE xs.name = N'system_health'
  AND xt.target_name = N'ring_buffer'
) AS XML_Data
CROSS APPLY Target_Data.nodes('RingBufferTarget/event[@name=""xml_deadlock_report""]') AS XEventData(xed)
ORDER BY xed.value('@timestamp', 'datetime') DESC
";
            try
            {
                var report = connection.ExecuteScalar<string>(sqlQuery, timeout: Sql.DefaultTimeout, logging: DbLoggingOptions.Default);

                return String.IsNullOrEmpty(report) ? "Kein Deadlock-Report verfügbar" : report;
            }
            catch (Exception e)
            {
                return "Fehler beim Laden des Deadlock-Report: " + e.Message;
            }
        }

        /// <summary>
        /// Runs func on the connection with retries. If the connection is not open, it opens it,
        /// throwing EmptyConnectionStringException when there is no connection string, and calls
        /// IDbSessionInternal.Setup after each fresh open. The catch filters are tried from top to
        /// bottom, so their order matters. Already handled exceptions and an exhausted budget skip
        /// all classification. Disk and license errors become SolvableException without a retry,
        /// connection loss gets two quiet retries and then the event, deadlocks get a random pause,
        /// and anything else is rethrown with details.
        /// </summary>
        internal static T Execute<T>(
            IDbConnection connection,
            Func<T> func,
            bool keepAlive = false)
        {
            if (connection == null) throw new ArgumentNullException(nameof(connection));
            if (func == null) throw new ArgumentNullException(nameof(func));

            var retries = MaxDbRetries;

            // Remembered so that the finally block only closes a connection this call opened
            // itself. A connection the caller had already opened, for example with a running
            // transaction, stays open.
            var connectionWasOpen = connection.IsConnectionOpen();
            // Quiet reconnect attempts before ConnectionLost is raised. The first and second loss
            // each pause 50 ms, and the third raises the event; each of these passes also uses up
            // one general retry.
            int reconnectRetries = 2;

            try
            {
                while (true)
                {
                    try
                    {
                        // Checked on every pass, so after a lost connection the next iteration
                        // reopens the connection and runs Setup again.
                        if (!connection.IsConnectionOpen())
                        {
                            if (string.IsNullOrEmpty(connection.ConnectionString))
                                throw new EmptyConnectionStringException();

                            connection.Open();

                            // Setup database session
                            if (connection is IDbSessionInternal dbSession)
                                dbSession.Setup();
                        }

                        // On each retry, func runs again from the start, so any side effects it
                        // had before failing happen again.
                        return func.Invoke();
                    }
                    catch (EmptyConnectionStringException e)
                    {
                        AppendErrorDetails(connection, e);
                        throw;
                    }
                    catch (Exception e) when (Equals(e.Data["WasHandled"], true))
                    {
                        // An exception that already carries details, for example one thrown by a
                        // nested Execute call, is passed on without a second retry round.
                        throw;
                    }
                    catch (Exception e) when (retries <= 0)
                    {
                        // Placed before the classifying filters so that no retryable error can
                        // loop past the budget.
                        AppendErrorDetails(connection, e);
                        throw;
                    }
                    catch (Exception e) when (IsHDDOutOfSpace(e))
                    {
                        // Space errors are never retried, and the original exception is not passed
                        // to the SolvableException.
                        throw new SolvableException("Unzureichender Speicherplatz",
                            $"Es ist nicht genügend Speicherplatz auf ihrer Festplatte vorhanden, die Operation durchzuführen. Machen sie Speicherplatz frei. " +
                            $"Es könnte helfen die CYLATRO-Wawi-Datenbank zu bereinigen. Eine Anleitung hierzu finden sie unter: {DatabaseCleanupGuideUrl}",
                            DatabaseCleanupGuideUrl);
                    }
                    catch (Exception e) when (IsLicenseOutOfSpace(e))
                    {
                        throw new SolvableException("Unzureichender Speicherplatz",
                            $"Sie haben das Speicherplatz-Limit der von Ihnen lizensierten SQL Server Edition überschritten. " +
                            $"Machen sie Speicherplatz frei, um die Operation durchführen zu können. " +
                            $"Es könnte helfen die CYLATRO-Wawi-Datenbank zu bereinigen. Eine Anleitung hierzu finden sie unter: {DatabaseCleanupGuideUrl}",
                            DatabaseCleanupGuideUrl);
                    }
                    catch (Exception e) when (IsConnectionLost(e) && reconnectRetries > 0)
                    {
                        // A short fixed pause; the next pass reopens the connection if its state
                        // is no longer open.
                        Thread.Sleep(50);

                        reconnectRetries--;
                    }
                    catch (Exception e) when (IsConnectionLost(e))
                    {
                        // IsConnectionLost also matches SQL errors nested inside e, so the
                        // SqlException is looked up there.
                        var args = new ConnectionLostEventArgs(connection, e.FlattenInnerExceptions().OfType<SqlException>().First());
                        // Handlers choose whether to loop again by setting TryAgain; otherwise the
                        // error is rethrown with details.
                        DbConnectionEvents.Instance.OnConnectionLost(args);

                        if (!args.TryAgain)
                        {
                            AppendErrorDetails(connection, e);
                            throw;
                        }
                    }
                    catch (Exception e) when (IsDeadlock(e))
                    {
                        // The upper bound of Random.Next is exclusive, so the pause lasts 50 to
                        // 149 ms, which spreads out the retries of sessions that collide again.
                        var pause = Random.Next(50, 150);
                        Sql.Logger.WarnFormat("SQL-Server meldet Deadlock - erneuter Versuch in {0} ms", pause);

                        Thread.Sleep(pause);
                    }
                    catch (Exception e)
                    {
                        AppendErrorDetails(connection, e);
                        throw;
                    }

                    // Reached only from the retrying branches (connection lost and deadlock),
                    // because every other branch returns or throws.
                    retries--;
                }
            }
            finally
            {
                // With keepAlive, closing is left to the caller. BeginTransaction and
                // ExecuteEnumerable rely on this because they need the connection open after the
                // return.
                if (!keepAlive)
                {
                    if (!connectionWasOpen)
                    {
                        CloseAndForget(connection);
                    }
                }
            }
        }

        /// <summary>
        /// Asynchronous counterpart of Execute with the same filter order and counters. It opens
        /// through OpenAsync using the token and waits out deadlock pauses with Task.Delay. If the
        /// token is cancelled during that pause, a TaskCanceledException leaves the catch block,
        /// and the finally block still runs.
        /// </summary>
        internal static async Task<T> ExecuteAsync<T>(
            this IDbConnection connection,
            Func<Task<T>> func,
            CancellationToken cancellationToken,
            bool keepAlive = false)
        {
            if (connection == null) throw new ArgumentNullException(nameof(connection));
            if (func == null) throw new ArgumentNullException(nameof(func));

            int retries = MaxDbRetries;

            var connectionWasOpen = connection.IsConnectionOpen();
            int reconnectRetries = 2;
            try
            {
                while (true)
                {
                    try
                    {
                        if (!connection.IsConnectionOpen())
                        {
                            if (string.IsNullOrEmpty(connection.ConnectionString))
                                throw new EmptyConnectionStringException();

                            await OpenAsync(connection, cancellationToken).ConfigureAwait(false);

                            // Setup database session
                            if (connection is IDbSessionInternal dbSession)
                                dbSession.Setup();
                        }

                        // Awaiting inside the try lets the filters see exceptions from the
                        // delegate's task. Returning the task without awaiting it would bypass the
                        // retry loop.
                        return await func.Invoke().ConfigureAwait(false);
                    }
                    catch (EmptyConnectionStringException e)
                    {
                        AppendErrorDetails(connection, e);
                        throw;
                    }
                    catch (Exception e) when (Equals(e.Data["WasHandled"], true))
                    {
                        throw;
                    }
                    catch (Exception e) when (retries <= 0)
                    {
                        AppendErrorDetails(connection, e);
                        throw;
                    }
                    catch (Exception e) when (IsHDDOutOfSpace(e))
                    {
                        throw new SolvableException("Unzureichender Speicherplatz",
                            $"Es ist nicht genügend Speicherplatz auf ihrer Festplatte vorhanden, die Operation durchzuführen. Machen sie Speicherplatz frei. " +
                            $"Es könnte helfen die CYLATRO-Wawi-Datenbank zu bereinigen. Eine Anleitung hierzu finden sie unter: {DatabaseCleanupGuideUrl}", DatabaseCleanupGuideUrl);
                    }
                    catch (Exception e) when (IsLicenseOutOfSpace(e))
                    {
                        throw new SolvableException("Unzureichender Speicherplatz",
                            $"Sie haben das Speicherplatz-Limit der von Ihnen lizensierten SQL Server Edition überschritten. " +
                            $"Machen sie Speicherplatz frei, um die Operation durchführen zu können. " +
                            $"Es könnte helfen die CYLATRO-Wawi-Datenbank zu bereinigen. Eine Anleitung hierzu finden sie unter: {DatabaseCleanupGuideUrl}", DatabaseCleanupGuideUrl);
                    }
                    catch (Exception e) when (IsConnectionLost(e) && reconnectRetries > 0)
                    {
                        Thread.Sleep(50);

                        reconnectRetries--;
                    }
                    catch (Exception e) when (IsConnectionLost(e))
                    {
                        var args = new ConnectionLostEventArgs(connection, e.FlattenInnerExceptions().OfType<SqlException>().First());
                        DbConnectionEvents.Instance.OnConnectionLost(args);

                        if (!args.TryAgain)
                        {
                            AppendErrorDetails(connection, e);
                            throw;
                        }
                    }
                    catch (Exception e) when (IsDeadlock(e))
                    {
                        var pause = Random.Next(50, 150);
                        Sql.Logger.WarnFormat("SQL-Server meldet Deadlock - erneuter Versuch in {0} ms", pause);

                        await Task.Delay(pause, cancellationToken).ConfigureAwait(false);
                    }
                    catch (Exception e)
                    {
                        AppendErrorDetails(connection, e);
                        throw;
                    }

                    retries--;
                }
            }
            finally
            {
                if (!keepAlive)
                {
                    if (!connectionWasOpen)
                    {
                        CloseAndForget(connection);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a text command and binds it to the connection's current transaction. Parameters
        /// are only added when an object is passed, and the caller owns and disposes the returned
        /// command.
        /// </summary>
        internal static IDbCommand BuildCommand(
            IDbConnection connection,
            string query,
            object parameters = null,
            int timeout = Sql.DefaultTimeout,
            CancellationToken cancellationToken = default)
        {
            if (connection == null) throw new ArgumentNullException(nameof(connection));

            var command = connection.CreateCommand();
            command.AdjustTimeout(timeout);
            connection.AssignCommand(command, Sql.DefaultTimeout);
            command.Transaction = connection.GetCurrentTransaction();
            command.CommandType = CommandType.Text;
            command.CommandText = query;

            if (parameters != null)
            {
                command.AddParameter(parameters);
            }

            return command;
        }

        /// <summary>
        /// Errors from Close are written to the trace output and swallowed, so this can be called
        /// from finally blocks and Dispose without replacing the exception already in flight.
        /// </summary>
        internal static void CloseAndForget(IDbConnection connection)
        {
            try
            {
                connection.Close();
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(@"Fehler beim Schließen der Datenbankverbindung");
                System.Diagnostics.Trace.WriteLine(e);
            }
        }

        /// <summary>
        /// Runs func through Execute with keepAlive, so the connection stays open while the caller
        /// enumerates. The returned decorator gets the command and a flag that is true when this
        /// method opened the connection. If Execute throws, this method closes a connection it
        /// opened itself, because keepAlive stopped Execute from doing so.
        /// </summary>
        internal static IEnumerable<T> ExecuteEnumerable<T>(
            IDbCommand command,
            Func<IDbCommand, IEnumerable<T>> func)
        {
            if (command == null) throw new ArgumentNullException(nameof(command));
            if (func == null) throw new ArgumentNullException(nameof(func));

            var connectionWasOpen = command.Connection.IsConnectionOpen();
            try
            {
                return Execute(command.Connection, () => new DisposeCommandAfterUsageEnumerableDecorator<T>(func.Invoke(command), command, !connectionWasOpen), true);
            }
            catch (Exception)
            {
                if (!connectionWasOpen)
                {
                    CloseAndForget(command.Connection);
                }
                throw;
            }
        }
        #endregion

        #region Compatibility from old SqlHelper Class

        public static void SetContextInfo(IDbConnection connection, byte[] contextInfo)
        {
            if (connection == null) throw new ArgumentNullException(nameof(connection));

            // Sends the bytes as a hex literal: BitConverter yields "0A-FF", the dashes are
            // removed, and "SET CONTEXT_INFO 0x0AFF;" is executed. A null array is sent as a
            // single zero byte.
            connection.ExecuteNonQuery("SET CONTEXT_INFO 0x" + BitConverter.ToString(contextInfo ?? new byte[]{0}).Replace("-", "") + ";");
        }

        /// <summary>
        /// Chaos and Unspecified map to null and send nothing, so the session keeps its current
        /// level. Any value outside the listed enum members throws ArgumentOutOfRangeException.
        /// </summary>
        public static void SetIsolationLevel(IDbConnection connection, IsolationLevel isolationLevel)
        {
            string isolationText;
            switch (isolationLevel)
            {
                case IsolationLevel.Chaos:
                case IsolationLevel.Unspecified:
                    isolationText = null;
                    break;
                case IsolationLevel.ReadUncommitted:
                    isolationText = "READ UNCOMMITTED";
                    break;
                case IsolationLevel.ReadCommitted:
                    isolationText = "READ COMMITTED";
                    break;
                case IsolationLevel.RepeatableRead:
                    isolationText = "REPEATABLE READ";
                    break;
                case IsolationLevel.Serializable:
                    isolationText = "SERIALIZABLE";
                    break;
                case IsolationLevel.Snapshot:
                    isolationText = "SNAPSHOT";
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            if (string.IsNullOrEmpty(isolationText))
                return;

            connection.ExecuteNonQuery("SET TRANSACTION ISOLATION LEVEL " + isolationText + ";");
        }

        /// <summary>
        /// Unwraps nested IDatabaseConnection wrappers recursively and casts the innermost
        /// connection. A connection of any other type throws InvalidCastException, and null is
        /// returned as null.
        /// </summary>
        public static SqlConnection GetSqlConnection(IDbConnection connection)
        {
            if (connection is IDatabaseConnection dbConnection)
            {
                return GetSqlConnection(dbConnection.SqlConnection);
            }

            return (SqlConnection) connection;
        }

        #endregion

        #region fields

        /// <summary>
        /// One instance, shared by both retry loops, for choosing the deadlock pause.
        /// </summary>
        static readonly Random Random = new Random();

        #endregion
    }
}
