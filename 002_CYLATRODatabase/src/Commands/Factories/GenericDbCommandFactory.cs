/*
 * Builds ad hoc SQL Server text commands against a table or database object from a shared
 * singleton: row count, delete, row existence and object existence. Column filters become ANDed
 * conditions, with their values bound as parameters through DbCommandHelpers. Every command gets
 * the singleton's Timeout when it is created, so changing Timeout affects all later callers.
 */
using System.Data;
using System.Linq;

using CYLATRO.Database.Commands.Entities;

namespace CYLATRO.Database.Commands.Factories
{
    internal class GenericDbCommandFactory : IGenericDbCommandFactory
    {
        /// <summary>
        /// Shared by every caller of Instance and read when each command is created.
        /// </summary>
        public int Timeout { get; set; } = Sql.DefaultTimeout;

        private GenericDbCommandFactory()
        {
        }

        private static readonly GenericDbCommandFactory instance = new GenericDbCommandFactory();

        public static GenericDbCommandFactory Instance => instance;

        public IDbCommand GetCountCommand(IDbConnection connection, IColumnValues columns)
        {
            var command = CreateCommand(connection);

            // With no columns there is no WHERE clause, so the count covers the whole table.
            if (columns.Any())
            {
                DbCommandHelpers.AddParameter(command, columns);
                command.CommandText = $"SELECT COUNT(*) AS count FROM {columns.QualifiedTableName} WHERE {BuildAndCondition(columns)};";
            }
            else
            {
                command.CommandText = $"SELECT COUNT(*) AS count FROM {columns.QualifiedTableName};";
            }

            return command;
        }

        public IDbCommand GetDeleteCommand(IDbConnection connection, IColumnValues columns)
        {
            var command = CreateCommand(connection);

            // An empty column set deletes every row of the table.
            if (columns.Any())
            {
                DbCommandHelpers.AddParameter(command, columns);
                command.CommandText = $"DELETE FROM {columns.QualifiedTableName} WHERE {BuildAndCondition(columns)};";
            }
            else
            {
                command.CommandText = $"DELETE FROM {columns.QualifiedTableName};";
            }

            return command;
        }

        public IDbCommand GetExistsObjectCommand(IDbConnection connection, string objectName)
        {
            var command = CreateCommand(connection);
            // The name travels as a parameter. OBJECT_ID returns NULL for an unknown name, which
            // ISNULL turns into 0, so the result is 0 or 1.
            AddObjectNameParameter(command, Escape(objectName));
            command.CommandText = "SELECT CASE WHEN ISNULL(OBJECT_ID(@objectName), 0) = 0 THEN 0 ELSE 1 END AS object_exists;";

            return command;
        }

        public IDbCommand GetExistsObjectCommand(IDbConnection connection, string objectName, string schema)
        {
            var command = CreateCommand(connection);
            // Both parts are bracketed separately, so schema "dbo" and name "Orders" give
            // "[dbo].[Orders]".
            AddObjectNameParameter(command, $"{Escape(schema)}.{Escape(objectName)}");
            command.CommandText = "SELECT CASE WHEN ISNULL(OBJECT_ID(@objectName), 0) = 0 THEN 0 ELSE 1 END AS object_exists;";

            return command;
        }

        public IDbCommand GetExistsRowCommand(IDbConnection connection, IColumnValues columns)
        {
            var command = CreateCommand(connection);

            if (columns.Any())
            {
                DbCommandHelpers.AddParameter(command, columns);
                command.CommandText = $"SELECT TOP(1) 1 FROM {columns.QualifiedTableName} WHERE {BuildAndCondition(columns)};";
            }
            else
            {
                command.CommandText = $"SELECT TOP(1) 1 FROM {columns.QualifiedTableName};";
            }

            return command;
        }

        private IDbCommand CreateCommand(IDbConnection connection)
        {
            var command = connection.CreateCommand();
            // CommandType is set to Text because all SQL built here is inline.
            command.CommandType = CommandType.Text;
            DbCommandHelpers.AdjustTimeout(command, Timeout);
            return command;
        }

        private static void AddObjectNameParameter(IDbCommand command, string objectName)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = "@objectName";
            parameter.DbType = DbType.String;
            parameter.Value = objectName;
            command.Parameters.Add(parameter);
        }

        private string BuildAndCondition(System.Collections.Generic.IEnumerable<IDbValue> columns)
        {
            // Yields "a AND b" for two columns; callers use it only when at least one column
            // exists.
            return string.Join(" AND ", columns.Select(column => column.ToAssignmentString()));
        }
        
        private string Escape(string tableName)
        {
            // A name already starting with '[' is taken as bracketed and returned as is; otherwise
            // brackets are added, so "Orders" becomes "[Orders]". The first character is read, so
            // the name must not be empty.
            if (tableName[0] == '[')
            {
                return tableName;
            }

            return $"[{tableName}]";
        }
    }
}
