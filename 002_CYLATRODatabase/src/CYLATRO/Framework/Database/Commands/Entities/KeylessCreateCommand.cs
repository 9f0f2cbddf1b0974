/*
 * Inserts a chunk of entities with one multi-row INSERT ... VALUES statement built from the table
 * values constructor collected by the base class. Only top-level writable columns are sent,
 * nothing is read back into the entities, and the builder is reset after execution so the command
 * can take the next chunk.
 */
using System.Collections;
using System.Data;
using System.Linq;
using System.Text;
using CYLATRO.Database;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Mapping;

namespace CYLATRO.Framework.Database.Commands.Entities;

internal class KeylessCreateCommand : CreateCommandBase
{
    public KeylessCreateCommand(IList entities)
        : base(entities)
    {
        // Drops NoWrite columns and nested mappings, so the INSERT column list and each
        // constructor row cover the same top-level columns.
        ColumnMappings = TypeMapping.ColumnMappings.Where(mapping => !mapping.Column.NoColumnModes.HasFlag(NoColumnModes.NoWrite) && mapping.NestingDepth == 0).ToArray();
    }

    protected override ColumnMapping[] ColumnMappings { get; }

    protected override TableValuesConstructorBuilder.OperationMode OperationMode => TableValuesConstructorBuilder.OperationMode.InsertCommand;

    protected override void ExecuteChunk(IDatabaseConnection connection, int startOfLastChunk, int timeout = 7200, DbLoggingOptions logging = DbLoggingOptions.Default)
    {
        using var dbCommand = connection.CreateCommand();
        dbCommand.CommandType = CommandType.Text;
        var builder = new StringBuilder();

            builder.AppendFormat("INSERT INTO {0} ({1}) VALUES ", TypeMapping.QualifiedTableName, string.Join(", ", ColumnMappings.Select(mapping => mapping.Column.EscapedColumnName)));
            builder.Append(TvcBuilder);
            builder.AppendLine(";");

        dbCommand.CommandText = builder.ToString();
        dbCommand.AddParameter(TvcBuilder.ParameterizedValues);

        // The affected row count is discarded; no value flows back into the entities.
        _ = connection.ExecuteNonQuery(dbCommand, timeout: timeout, logging: logging);

        //
        // Reset the tvc for reuse of this command
        //
        TvcBuilder.Reset();
    }
}
