/*
 * Holds the connection parameters for the whole process in Current, which the static constructor
 * creates, and builds new SqlConnection and DatabaseConnection objects from them. Setup replaces
 * the parameters and raises CurrentConnectionParametersChanged only when the connection string
 * differs. SetApplicationUser derives an application name that is written into the current
 * parameters and applied again on every later successful Setup. The test methods switch the
 * parameters into test mode for one "SELECT 1" and switch it off in finally. A manager for another
 * database starts from a parsed copy of Current's connection string.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Database;

namespace CYLATRO.Database
{
    [DebuggerDisplay("{DebugInformation}")]
    public sealed class DbConnectionManager
    {
        #region private fields

        /// <summary>
        /// Kept apart from _parameters so the name survives when Setup swaps the parameters. A null
        /// or blank value leaves the application name of the incoming parameters unchanged.
        /// </summary>
        string _applicationName;

        #endregion

        #region properties

        public string ApplicationUsername { get; private set; } = string.Empty;

        #endregion

        #region events

        public event EventHandler<ConnectionChangedEventArgs> CurrentConnectionParametersChanged;

        #endregion

        #region singleton

        /// <summary>
        /// Runs before Current is first used, so the private constructor for a named database can
        /// read Current.ConnectionString.
        /// </summary>
        static DbConnectionManager()
        {
            Current = new DbConnectionManager();
        }

        #endregion

        /// <summary>
        /// Starts as Empty, whose ConnectionString is "", so GetDbConnection called before Setup
        /// builds a connection with an empty string.
        /// </summary>
        DbConnectionParameters _parameters = DbConnectionParameters.Empty;

        /// <summary>
        /// Parses Current's string into a new builder and changes only the catalog. Server,
        /// credentials and application name therefore match Current, but the two managers do not
        /// share a builder.
        /// </summary>
        DbConnectionManager(string databaseName)
        {
            var parameters = DbConnectionParameters.CreateFromConnectionString(Current.ConnectionString);
            parameters.InitialDatabase = databaseName;

            Setup(parameters);
        }

        DbConnectionManager() { }

        public static DbConnectionManager CreateConnectionManager(string databaseName)
        {
            return new DbConnectionManager(databaseName);
        }

        /// <summary>
        /// The parameters struct shares its builder with the copy, so setting ConnectionTest here
        /// also changes the caller's connection string until the test ends.
        /// </summary>
        public static void TestConnection(DbConnectionParameters parameters)
        {
            var connectionParameters = new DbConnectionParameters(parameters)
            {
                ConnectionTest = true
            };

            try
            {
                using (var connection = new SqlConnection(connectionParameters.ConnectionString))
                {
                    connection.ExecuteScalar<int>("SELECT 1", timeout: Sql.DefaultTimeout);
                }
            }
            finally
            {
                // Switching test mode off writes the fixed defaults of 120 s, 3 retries and a 15 s
                // interval, not the values the caller had before.
                connectionParameters.ConnectionTest = false;
            }
        }

        public static DbConnectionManager Current { get; }

        public SqlConnection GetDbConnection()
        {
            // Each call returns a new connection that is not yet opened; the caller owns it and
            // must dispose it.
            return new SqlConnection(_parameters.ConnectionString);
        }

        public DatabaseConnection GetDatabaseConnection()
        {
            return new DatabaseConnection(GetDbConnection(), true);
        }

        public string InitialDatabase
        {
            get { return _parameters.InitialDatabase; }
        }

        public string Server
        {
            get { return _parameters.Server; }
        }

        public string ConnectionString
        {
            get { return _parameters.ConnectionString; }
        }

        public string DebugInformation
        {
            get { return _parameters.DebugInformation; }
        }

        public int ApplicationUserId { get; private set; }

        public bool Setup(DbConnectionParameters parameters)
        {
            // Equality compares the full connection strings, so an equal set returns false without
            // raising the event or touching the application name.
            if (_parameters.Equals(parameters)) return false;

            // The struct's builder is a shared reference, so later ApplicationName or
            // ConnectionTest changes made through this manager also show up in the caller's copy.
            _parameters = parameters;

            if (!string.IsNullOrWhiteSpace(_applicationName))
            {
                _parameters.ApplicationName = _applicationName;
            }

            OnCurrentConnectionParametersChanged(new ConnectionChangedEventArgs(parameters));

            return true;
        }

        public void TestConnection()
        {
            try
            {
                // Test mode shortens the connect timeout and turns off connect retries, so an
                // unreachable server fails quickly. The finally block restores the defaults even
                // if the query throws.
                _parameters.ConnectionTest = true;

                using (var connection = new SqlConnection(ConnectionString))
                {
                    connection.ExecuteScalar<int>("SELECT 1", timeout: Sql.DefaultTimeout);
                }
            }
            finally
            {
                _parameters.ConnectionTest = false;
            }
        }

        public async Task TestConnectionAsync(CancellationToken cancellationToken = default)
        {
            try
            {
                _parameters.ConnectionTest = true;

                using (var connection = new SqlConnection(ConnectionString))
                {
                    await connection.ExecuteScalarAsync<int>("SELECT 1", parameters: null, cancellationToken: cancellationToken, timeout: Sql.DefaultTimeout);
                }
            }
            finally
            {
                _parameters.ConnectionTest = false;
            }
        }

        #region overrides

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            return DebugInformation;
        }

        #endregion

        public void SetApplicationUser(int userId, string username)
        {
            ApplicationUserId = userId;
            // Null is stored as an empty string, so the Length check below cannot fail.
            ApplicationUsername = string.IsNullOrEmpty(username) ? string.Empty : username;

            // Trims the name to 20 characters and replaces parentheses. For example, user 7 "Max
            // (Lager)" becomes "7 - Max _Lager_ CYLATRO-Wawi C#".
            var usernameTrunk = ApplicationUsername.Length > 20 ? ApplicationUsername.Substring(0, 20) : ApplicationUsername;
            var cleanedUsername = usernameTrunk.Replace('(', '_').Replace(')', '_');

            _applicationName = $"{ApplicationUserId} - {cleanedUsername} CYLATRO-Wawi C#";

            // Takes effect at once for the current parameters, but only connections created after
            // this call pick up the new name.
            _parameters.ApplicationName = _applicationName;
        }

        #region private methods

        void OnCurrentConnectionParametersChanged(ConnectionChangedEventArgs args)
        {
            Sql.Logger.DebugFormat("Neue Verbindungsparameter: {0}", args.Parameters);

            // Handlers run synchronously on the thread that called Setup.
            CurrentConnectionParametersChanged?.Invoke(this, args);
        }

        #endregion
    }
}
