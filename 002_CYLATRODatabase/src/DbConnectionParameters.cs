/*
 * Value type wrapped around a SqlConnectionStringBuilder that sets the defaults for new
 * connections and exposes selected keys. Copies of the struct, including those made by the copy
 * constructor, share one builder instance. A setter used on one copy therefore changes the
 * connection string seen by all of them. A default instance such as Empty has no builder, so its
 * getters return empty values and its setters throw. Equality, hashing and == all work on the
 * rendered connection string.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;

namespace CYLATRO.Database
{
    [DebuggerDisplay("{DebugInformation}")]
    public struct DbConnectionParameters : IEquatable<DbConnectionParameters>
    {
        #region constants

        public static readonly string DefaultDatabase = "eazybusiness";
        public const string MasterDatabase = "master";

        #endregion

        #region fields

        /// <summary>
        /// Null only for a default-constructed value such as Empty; every setter checks for this
        /// before writing.
        /// </summary>
        SqlConnectionStringBuilder _connectionStringBuilder;

        #endregion

        #region constants

        const int DbConnectTimeout = 120;
        const string CurrentLanguage = "German";

        #endregion

        #region constructors

        /// <summary>
        /// Default profile: Windows integrated security, German session language, multiple active
        /// result sets and a 120 s connect timeout. Database, user and password stay unset until
        /// the properties assign them.
        /// </summary>
        public DbConnectionParameters(string server)
        {
            _connectionStringBuilder = new SqlConnectionStringBuilder
            {
                DataSource = server,
                IntegratedSecurity = true,
                CurrentLanguage = DbConnectionParameters.CurrentLanguage,
                MultipleActiveResultSets = true,
                ApplicationName = "CYLATRO-Wawi C#",
                ConnectTimeout = DbConnectionParameters.DbConnectTimeout
            };
            _connectionStringBuilder.PersistSecurityInfo = true;
        }

        public DbConnectionParameters(DbConnectionParameters parameters)
        {
            // Copies the builder reference, not its contents, so both values edit the same
            // connection string.
            _connectionStringBuilder = parameters._connectionStringBuilder;
        }

        #endregion

        #region public methods

        public string InitialDatabase
        {
            get { return _connectionStringBuilder?.InitialCatalog ?? string.Empty; }
            set
            {
                if (_connectionStringBuilder == null)
                    throw new Exception("Write attempt to empty object");
                _connectionStringBuilder!.InitialCatalog = value;
            }
        }
        public string Server
        {
            get { return _connectionStringBuilder?.DataSource ?? string.Empty; }
            set
            {
                if (_connectionStringBuilder == null)
                    throw new Exception("Write attempt to empty object");
                _connectionStringBuilder.DataSource = value;
            }
        }
        public string UserId
        {
            get { return _connectionStringBuilder?.UserID ?? string.Empty; }
            set
            {
                if (_connectionStringBuilder == null)
                    throw new Exception("Write attempt to empty object");

                // A non-blank value switches to SQL authentication. A blank value switches back to
                // integrated security but leaves the previous UserID in the string.
                if (!String.IsNullOrWhiteSpace(value))
                {
                    _connectionStringBuilder.IntegratedSecurity = false;
                    _connectionStringBuilder.UserID = value;
                }
                else
                    _connectionStringBuilder.IntegratedSecurity = true;
            }
        }
        public string Password
        {
            get { return _connectionStringBuilder?.Password ?? string.Empty; }
            set
            {
                if (_connectionStringBuilder == null)
                    throw new Exception("Write attempt to empty object");

                // Works the same way as UserId: Password = "" turns integrated security on, and
                // the stored password stays in the string.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _connectionStringBuilder.IntegratedSecurity = false;
                    _connectionStringBuilder.Password = value;
                }
                else
                    _connectionStringBuilder.IntegratedSecurity = true;
            }
        }
        /// <summary>
        /// Any ConnectTimeout other than 120 reads as test mode, including one set through
        /// ConnectTimeout. For example, ConnectTimeout = 30 makes ConnectionTest return true.
        /// </summary>
        public bool ConnectionTest
        {
            get
            {
                // True while test mode (15 s timeout instead of the normal 120 s) is set.
                return _connectionStringBuilder != null &&
                       _connectionStringBuilder.ConnectTimeout != DbConnectionParameters.DbConnectTimeout;
            }
            set
            {
                if (_connectionStringBuilder == null)
                    throw new Exception("Write attempt to empty object");

                if (value)
                {
                    _connectionStringBuilder.ConnectTimeout = 15;
                    _connectionStringBuilder.ConnectRetryCount = 0;
                }
                else
                {
                    _connectionStringBuilder.ConnectTimeout = DbConnectTimeout;
                    _connectionStringBuilder.ConnectRetryCount = 3;
                    _connectionStringBuilder.ConnectRetryInterval = 15;
                }
            }
        }
        public int ConnectTimeout
        {
            get { return _connectionStringBuilder?.ConnectTimeout ?? 0; }
            set
            {
                if (_connectionStringBuilder == null)
                    throw new Exception("Write attempt to empty object");
                // Zero maps to the 120 s default, so here it never means an unlimited wait as it
                // would in SqlClient.
                _connectionStringBuilder.ConnectTimeout = value == 0 ? DbConnectTimeout : value;
            }
        }
        public string DebugInformation
        {
            get
            {
                if (_connectionStringBuilder == null)
                    return "empty";

                // Rebuilds the string into a separate builder so the password is blanked only in
                // the copy and the shared builder keeps it.
                return new SqlConnectionStringBuilder(_connectionStringBuilder.ToString()) { Password = string.Empty }.ToString();
            }
        }
        public bool IsEmpty
        {
            get { return _connectionStringBuilder == null; }
        }

        public string ConnectionString
        {
            get { return _connectionStringBuilder?.ToString() ?? string.Empty; }
        }
        public string ApplicationName
        {
            get { return _connectionStringBuilder?.ApplicationName ?? string.Empty; }
            set
            {
                if (_connectionStringBuilder == null)
                    throw new Exception("Write attempt to empty object");
                _connectionStringBuilder.ApplicationName = value;
            }
        }

        public bool Equals(DbConnectionParameters other)
        {
            // A missing builder counts as an empty string, so two Empty values compare equal.
            var ownConnectionString = _connectionStringBuilder == null ? string.Empty : _connectionStringBuilder.ToString();
            var otherConnectionString = other._connectionStringBuilder == null ? string.Empty : other._connectionStringBuilder.ToString();

            return Equals(ownConnectionString, otherConnectionString);
        }

        #endregion

        #region creators

        /// <summary>
        /// A default struct value without a builder, so its getters return empty values and its
        /// setters throw.
        /// </summary>
        public static readonly DbConnectionParameters Empty = new DbConnectionParameters();

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static DbConnectionParameters CreateFromConnectionString(string connectionString)
        {
            // A malformed string throws from the SqlConnectionStringBuilder constructor before any
            // value is created.
            return new DbConnectionParameters { _connectionStringBuilder = new SqlConnectionStringBuilder(connectionString) };
        }

        #endregion

        #region operators

        public static bool operator ==(DbConnectionParameters left, DbConnectionParameters right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(DbConnectionParameters left, DbConnectionParameters right)
        {
            return !left.Equals(right);
        }

        #endregion

        #region object

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            return obj is DbConnectionParameters && Equals((DbConnectionParameters) obj);
        }

        public override int GetHashCode()
        {
            // Consistent with Equals because both use ConnectionString. Any setter call changes
            // the hash of every copy that shares the builder.
            return ConnectionString.GetHashCode();
        }

        public override string ToString()
        {
            return DebugInformation;
        }

        #endregion
    }
}
