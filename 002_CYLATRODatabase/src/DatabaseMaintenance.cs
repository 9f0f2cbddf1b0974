/*
 * Runs SQL Server maintenance queries over a given connection: a collation consistency check,
 * reading the database GUID, and raising the compatibility level. Each script is prefixed with USE
 * for the configured database. Because USE persists on a SQL Server connection, the connection
 * stays on that database after the call. With no name configured, the scripts run against the
 * connection's current database. Dispose releases the connection only when the constructor asked
 * for that.
 */
using System;
using System.Data;
using System.IO;
using Environment = System.Environment;

namespace CYLATRO.Database;

public sealed class DatabaseMaintenance : IDisposable
{
    private readonly IDbConnection _connection;
    public readonly string _databaseName;
    private readonly bool _disposeConnectionOnDisposal;

    public DatabaseMaintenance(IDbConnection connection, string databaseName, bool disposeConnectionOnDisposal)
    {
        _connection = connection;
        // Null becomes String.Empty, so PrependDatabase needs only one emptiness check.
        _databaseName = String.IsNullOrEmpty(databaseName) ? String.Empty : databaseName;
        _disposeConnectionOnDisposal = disposeConnectionOnDisposal;
    }

    public DatabaseMaintenance(IDbConnection connection, bool disposeConnectionOnDisposal) : this(connection, null, disposeConnectionOnDisposal)
    {
    }

    public bool CheckCollation()
    {
        // Returns 1 when the database's default collation differs from the server's. Otherwise it
        // counts the character-typed columns whose collation differs from the server's, in tables
        // matching the listed name patterns, excluding two named tables.
        const string c = @"DECLARE @collation NVARCHAR(255);
SELECT @collation = CONVERT(NVARCHAR(255), SERVERPROPERTY('Collation'));
IF (CONVERT (nvarchar(255), DATABASEPROPERTYEX(DB_NAME(), 'collation')) <> @collation)
BEGIN
	SELECT 1
END ELSE BEGIN
	SELECT
		COUNT(*)
	FROM
	    sys.columns
	JOIN
	    sys.types ON sys.types.system_type_id = sys.columns.system_type_id AND sys.types.user_type_id = sys.columns.user_type_id
	JOIN
	    sys.tables ON sys.tables.object_id = sys.columns.object_id
	JOIN
	    sys.schemas ON sys.schemas.schema_id = sys.tables.schema_id
	WHERE
	    sys.columns.collation_name <> @collation AND
	    sys.types.name IN ('char', 'nchar', 'varchar', 'nvarchar', 'text', 'ntext') AND
	    (sys.tables.name LIKE 'ameise_%' OR sys.tables.name LIKE 'pf_%' OR sys.tables.name LIKE 'ebay_%' OR sys.tables.name LIKE 't%') AND
        (sys.tables.name <> 'tFulfillerMerchantsSupplier' AND sys.tables.name <> 'tMerchantProductAttributeMapping')
END";
        string command = PrependDatabase(c);
        int? problemCount = _connection.ExecuteScalar<int?>(command);
        // A null result counts as 0. Only a zero count is OK: a database-level mismatch yields 1
        // and therefore false.
        bool ok = (problemCount ?? 0) == 0;
        return ok;
    }

    public Guid GetGuid()
    {
        const string c = @"SELECT database_recovery_status.database_guid
FROM sys.database_recovery_status
WHERE database_recovery_status.database_id = DB_ID();";
        string command = PrependDatabase(c);
        try
        {
            return _connection.ExecuteScalar<Guid>(command);
        }
        catch (Exception ex)
        {
            // Any failure, from the query or the conversion, surfaces as InvalidDataException,
            // with the original exception as its inner exception.
            throw new InvalidDataException("Unable to fetch database guid", ex);
        }
    }

    public void SetCompaitibilityLevelToMax()
    {
        // The target level is the server's major version times 10. For ProductVersion
        // "15.0.2000.5", CHARINDEX finds the dot at 3, SUBSTRING from 0 yields "15", and the level
        // is 150. ALTER DATABASE runs only when the current level differs. If the current database
        // is not found in sys.databases, the script raises a severity-15 error instead.
        const string c = @"DECLARE @database NVARCHAR(128);
DECLARE @productVersion NVARCHAR(128);
DECLARE @databaseLevel TINYINT;
DECLARE @majorVersion TINYINT;
DECLARE @serverLevel TINYINT;
DECLARE @query NVARCHAR(MAX);

SELECT @databaseLevel = compatibility_level, @database = [name]
FROM sys.databases
WHERE [name] = DB_NAME();

IF @databaseLevel IS NULL
BEGIN
	RAISERROR(N'The database does not exist.', 15, 1);
	RETURN;
END;

SELECT @productVersion = CONVERT(NVARCHAR(128), SERVERPROPERTY('ProductVersion'));
SELECT @majorVersion = CONVERT(TINYINT, SUBSTRING(@productVersion, 0, CHARINDEX('.', @productVersion)));
SET @serverLevel = @majorVersion * 10;

IF @databaseLevel <> @serverLevel
BEGIN
	SET @query = N'ALTER DATABASE ['+@database+'] SET COMPATIBILITY_LEVEL = '+CAST(@serverLevel AS VARCHAR(20))+';';
	EXEC sp_executesql @query;
END;";
        string command = PrependDatabase(c);
        _connection.ExecuteNonQuery(command);
    }

    public void Dispose()
    {
        // A connection passed in with disposeConnectionOnDisposal false stays open and remains
        // owned by the caller.
        if (_disposeConnectionOnDisposal)
        {
            if (_connection != null)
            {
                try
                {
                    // Exceptions from disposing are swallowed, so Dispose never throws.
                    _connection.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }
    }

    private string PrependDatabase(string command)
    {
        if (!String.IsNullOrEmpty(_databaseName))
        {
            // Closing brackets are doubled to keep the name one quoted identifier: "a]b" becomes
            // USE [a]]b];. The newline separates the USE from the script.
            return $@"USE [{_databaseName.Replace("]", "]]")}];{Environment.NewLine}{command}";
        }
        return command;
    }
}
