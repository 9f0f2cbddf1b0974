/*
 * Extension-method forms that let commands, queries and builders call DbConnectionHelpers and
 * DbCommandHelpers fluently. Every member forwards its arguments unchanged, defaults included, so
 * all behaviour lives in the helper classes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using log4net;

namespace CYLATRO.Database
{
    /// <summary>
    /// Extension forms of the command and connection helpers (<see cref="DbCommandHelpers"/>,
    /// <see cref="DbConnectionHelpers"/>) as the commands, queries and builders call them.
    /// </summary>
    internal static class DbHelperExtensions
    {
        /// <summary>
        /// The timeout defaults to Sql.DefaultTimeout and the token to none. Both go to the helper,
        /// which builds the command from the query and the parameters object.
        /// </summary>
        internal static IDbCommand BuildCommand(this IDbConnection connection, string query, object parameters = null, int timeout = Sql.DefaultTimeout, CancellationToken cancellationToken = default)
            => DbConnectionHelpers.BuildCommand(connection, query, parameters, timeout, cancellationToken);

        internal static void AdjustTimeout(this IDbCommand command, int timeout)
            => DbCommandHelpers.AdjustTimeout(command, timeout);

        /// <summary>
        /// The created parameters come back as an array.
        /// </summary>
        internal static IDbDataParameter[] AddParameter(this IDbCommand command, object value)
            => DbCommandHelpers.AddParameter(command, value);

        /// <summary>
        /// Columns and values are two parallel sequences, handed over as they are together with the
        /// optional suffix.
        /// </summary>
        internal static IDbDataParameter[] AddParameter(this IDbCommand command, IEnumerable<IColumnInfo> columns, IEnumerable<object> values, string suffix = null)
            => DbCommandHelpers.AddParameter(command, columns, values, suffix);

        /// <summary>
        /// Returns one parameter array per value set, with the prefixes passed alongside; the
        /// jagged result follows from that.
        /// </summary>
        internal static IDbDataParameter[][] AddAnonymousParameter(this IDbCommand command, IEnumerable<IEnumerable> values, string[] prefixes)
            => DbCommandHelpers.AddAnonymousParameter(command, values, prefixes);

        internal static IDataReader ExecuteReader(this IDbCommand command, CancellationToken cancellationToken, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
            => DbCommandHelpers.ExecuteReader(command, cancellationToken, timeout, logging);

        /// <summary>
        /// Takes the same defaults as ExecuteReader; after the command, the token is the only
        /// required argument.
        /// </summary>
        internal static Task<SqlDataReader> ExecuteReaderAsync(this IDbCommand command, CancellationToken cancellationToken, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
            => DbCommandHelpers.ExecuteReaderAsync(command, cancellationToken, timeout, logging);

        internal static IEnumerable<IDbValue> ParseParameters(this object value)
            => DbCommandHelpers.ParseParameters(value);

        /// <summary>
        /// The caller supplies both the Stopwatch it started and the logger, so the timing and the
        /// log target come from the call site.
        /// </summary>
        internal static void LogSuccess(this IDbCommand command, Stopwatch watch, ILog logger, string successMessage = null)
            => DbCommandHelpers.LogSuccess(command, watch, logger, successMessage);

        internal static void LogError(this IDbCommand command, Exception error, Stopwatch watch, ILog logger)
            => DbCommandHelpers.LogError(command, error, watch, logger);

        internal static void LogErrorAsync(this IDbCommand command, Exception error, Stopwatch watch, ILog logger)
            => DbCommandHelpers.LogErrorAsync(command, error, watch, logger);

        internal static void LogCancellationAsync(this IDbCommand command, Stopwatch watch, ILog logger)
            => DbCommandHelpers.LogCancellationAsync(command, watch, logger);
    }
}
