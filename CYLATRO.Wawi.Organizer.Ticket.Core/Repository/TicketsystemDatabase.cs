/*
 * Shared ADO.NET helper for the ticket system's queries: each call builds a command with named
 * parameters, runs it, and maps or counts the result. Overloads without a connection open one from
 * ConnectionFactory and dispose it afterwards. Overloads taking a connection and transaction leave
 * both to the caller. The record extensions turn NULL columns into null, 0 or false.
 */
using System.Data;
using CYLATRO.Database;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Repository
{
    /// <summary>
    /// Runs the service desk's T-SQL against the program's database connection (<see cref="DbConnectionManager"/>);
    /// every value goes in as a parameter.
    /// </summary>
    internal static class TicketsystemDatabase
    {
        /// <summary>
        /// Called on every Open. The default takes a connection from DbConnectionManager.Current,
        /// and assigning another function changes where all the connectionless overloads connect.
        /// </summary>
        internal static Func<IDbConnection> ConnectionFactory { get; set; } = () => DbConnectionManager.Current.GetDbConnection();

        internal static IDbConnection Open()
        {
            var connection = ConnectionFactory();
            // Open is called only when the connection is not already open, since opening an open
            // connection throws.
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            return connection;
        }

        internal static List<T> Query<T>(string sql, Func<IDataRecord, T> map, params (string Name, object Value)[] parameters)
        {
            using var connection = Open();
            return Query(connection, null, sql, map, parameters);
        }

        /// <summary>
        /// Reads every row into a list before the reader is disposed, calling map once per row
        /// while the reader is on that row; no rows give an empty list.
        /// </summary>
        internal static List<T> Query<T>(IDbConnection connection, IDbTransaction transaction, string sql, Func<IDataRecord, T> map,
            params (string Name, object Value)[] parameters)
        {
            using var command = CreateCommand(connection, transaction, sql, parameters);
            using var reader = command.ExecuteReader();
            var result = new List<T>();
            while (reader.Read())
            {
                result.Add(map(reader));
            }

            return result;
        }

        internal static int Execute(string sql, params (string Name, object Value)[] parameters)
        {
            using var connection = Open();
            return Execute(connection, null, sql, parameters);
        }

        /// <summary>
        /// Returns the affected row count from ExecuteNonQuery.
        /// </summary>
        internal static int Execute(IDbConnection connection, IDbTransaction transaction, string sql, params (string Name, object Value)[] parameters)
        {
            using var command = CreateCommand(connection, transaction, sql, parameters);
            return command.ExecuteNonQuery();
        }

        internal static object Scalar(IDbConnection connection, IDbTransaction transaction, string sql, params (string Name, object Value)[] parameters)
        {
            using var command = CreateCommand(connection, transaction, sql, parameters);
            var value = command.ExecuteScalar();
            // ExecuteScalar gives null when there is no row and DBNull for a NULL value; both
            // become null here.
            return value == DBNull.Value ? null : value;
        }

        /// <summary>The key's identifier as a parameter value; NULL for no key or a key of no stored row.</summary>
        internal static object KeyOrNull(CYLATRO.Data.Contracts.Keys.ISimpleIdentityKey key) => key is null || key.IsNew() ? null : key.GetIdentifier();

        /// <summary>A comma list of int ids for an IN (...) filter, read by STRING_SPLIT on the server.</summary>
        internal static string IdList(IEnumerable<int> ids) => string.Join(",", ids);

        private static IDbCommand CreateCommand(IDbConnection connection, IDbTransaction transaction, string sql, (string Name, object Value)[] parameters)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            command.Transaction = transaction;
            foreach (var (name, value) in parameters)
            {
                var parameter = command.CreateParameter();
                parameter.ParameterName = name;
                // A null value becomes DBNull.Value, so a C# null is sent as SQL NULL.
                parameter.Value = value ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }

            return command;
        }

        /// <summary>
        /// NULL gives null; other values are converted with the invariant culture.
        /// </summary>
        internal static string GetString(this IDataRecord record, string column) =>
            record[column] is DBNull or null ? null : Convert.ToString(record[column], System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// NULL reads as 0, which callers such as the kKunde &gt; 0 check use to tell a missing
        /// key.
        /// </summary>
        internal static int GetInt(this IDataRecord record, string column) => record[column] is DBNull or null ? 0 : Convert.ToInt32(record[column]);

        internal static long? GetNullableLong(this IDataRecord record, string column) => record[column] is DBNull or null ? null : Convert.ToInt64(record[column]);

        /// <summary>
        /// NULL reads as false.
        /// </summary>
        internal static bool GetBool(this IDataRecord record, string column) => record[column] is not DBNull and not null && Convert.ToBoolean(record[column]);

        internal static DateTime? GetNullableDate(this IDataRecord record, string column) => record[column] is DBNull or null ? null : Convert.ToDateTime(record[column]);
    }
}
