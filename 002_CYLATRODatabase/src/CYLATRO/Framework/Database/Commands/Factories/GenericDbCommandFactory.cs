/*
 * Builds SQL Server text commands that are not bound to an entity: object-existence checks, row
 * counts, row-existence checks and deletes. Each command comes from CreateCommand, which sets the
 * text type and the shared timeout. Filtered variants add the column values as parameters and join
 * their assignment strings with AND. An empty column set drops the WHERE clause, so the command
 * covers the whole table.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Commands.Entities;
using CYLATRO.Database.Commands.Factories;

namespace CYLATRO.Framework.Database.Commands.Factories;

internal class GenericDbCommandFactory : IGenericDbCommandFactory
{
    /// <summary>
    /// Applied by CreateCommand to every command it builds, so a change affects only commands
    /// created afterwards. Because Instance is shared, the setting applies to every user of this
    /// factory.
    /// </summary>
    public int Timeout { get; set; } = 7200;

    private GenericDbCommandFactory()
    {
    }

    /// <summary>
    /// Schema "dbo" and name "Orders" become "[dbo].[Orders]" and are passed as a parameter.
    /// OBJECT_ID yields NULL for an unknown object, ISNULL turns that into 0, and object_exists
    /// becomes 0; any real id yields 1.
    /// </summary>
    public IDbCommand GetExistsObjectCommand(IDbConnection connection, string objectName, string schema)
    {
        var command = CreateCommand(connection);
        AddObjectNameParameter(
            command,
            string.Format(CultureInfo.InvariantCulture, "{0}.{1}", Escape(schema), Escape(objectName)));
        command.CommandText = "SELECT CASE WHEN ISNULL(OBJECT_ID(@objectName), 0) = 0 THEN 0 ELSE 1 END AS object_exists;";
        return command;
    }

    private IDbCommand CreateCommand(IDbConnection connection)
    {
        var command = connection.CreateCommand();
        command.CommandType = CommandType.Text;
        command.AdjustTimeout(Timeout);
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

    /// <summary>
    /// Each value renders its own assignment text, so two values give "x AND y" with no surrounding
    /// parentheses.
    /// </summary>
    private string BuildAndCondition(IEnumerable<IDbValue> columns)
    {
        return string.Join(" AND ", columns.Select(column => column.ToAssignmentString()));
    }

    /// <summary>
    /// Only the first character is checked, so a name already starting with "[" is returned
    /// unchanged. An empty name makes the index access throw IndexOutOfRangeException.
    /// </summary>
    private string Escape(string tableName)
    {
        if (tableName[0] == '[')
        {
            return tableName;
        }

        return "[" + tableName + "]";
    }

    public IDbCommand GetCountCommand(IDbConnection connection, IColumnValues columns)
    {
        var command = CreateCommand(connection);

        // Parameters are added only when there is a filter; an empty set counts every row.
        if (columns.Any())
        {
            command.AddParameter(columns);
            command.CommandText = string.Format(
                CultureInfo.InvariantCulture,
                "SELECT COUNT(*) AS count FROM {0} WHERE {1};",
                columns.QualifiedTableName,
                BuildAndCondition(columns));
        }
        else
        {
            command.CommandText = string.Format(
                CultureInfo.InvariantCulture,
                "SELECT COUNT(*) AS count FROM {0};",
                columns.QualifiedTableName);
        }

        return command;
    }

    public IDbCommand GetDeleteCommand(IDbConnection connection, IColumnValues columns)
    {
        var command = CreateCommand(connection);

        // With no column values the command deletes every row of the table.
        if (columns.Any())
        {
            command.AddParameter(columns);
            command.CommandText = string.Format(
                CultureInfo.InvariantCulture,
                "DELETE FROM {0} WHERE {1};",
                columns.QualifiedTableName,
                BuildAndCondition(columns));
        }
        else
        {
            command.CommandText = string.Format(
                CultureInfo.InvariantCulture,
                "DELETE FROM {0};",
                columns.QualifiedTableName);
        }

        return command;
    }

    /// <summary>
    /// The name alone is bracketed with no schema, so OBJECT_ID resolves the one-part name by SQL
    /// Server's usual rules for the current database.
    /// </summary>
    public IDbCommand GetExistsObjectCommand(IDbConnection connection, string objectName)
    {
        var command = CreateCommand(connection);
        AddObjectNameParameter(command, Escape(objectName));
        command.CommandText = "SELECT CASE WHEN ISNULL(OBJECT_ID(@objectName), 0) = 0 THEN 0 ELSE 1 END AS object_exists;";
        return command;
    }

    public IDbCommand GetExistsRowCommand(IDbConnection connection, IColumnValues columns)
    {
        var command = CreateCommand(connection);

        // The query returns one row holding 1 when a match exists and no rows otherwise, so
        // callers must test whether a row came back.
        if (columns.Any())
        {
            command.AddParameter(columns);
            command.CommandText = string.Format(
                CultureInfo.InvariantCulture,
                "SELECT TOP(1) 1 FROM {0} WHERE {1};",
                columns.QualifiedTableName,
                BuildAndCondition(columns));
        }
        else
        {
            command.CommandText = string.Format(
                CultureInfo.InvariantCulture,
                "SELECT TOP(1) 1 FROM {0};",
                columns.QualifiedTableName);
        }

        return command;
    }

    public static GenericDbCommandFactory Instance { get; } = new GenericDbCommandFactory();
}
