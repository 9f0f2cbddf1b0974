/*
 * Upserts a chunk of entities with a MERGE statement: source rows matching a target row on the
 * match columns update it, the others are inserted, and no values are read back. The constructor
 * chooses the match columns from the given names or from the key columns, and ExecuteChunk renders
 * the MERGE around the rows in TvcBuilder, runs it and resets the builder for the next chunk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Mapping;

namespace CYLATRO.Framework.Database.Commands.Entities;

internal sealed class KeylessCreateOrUpdateCommand : KeylessCreateCommand
{
    private readonly List<string> _matchColumns;

    public KeylessCreateOrUpdateCommand(IList entities, IReadOnlyCollection<string> identityColumnNames) : base(entities)
    {
        ColumnMappings = TypeMapping.ColumnMappings.Where(mapping => !mapping.Column.NoColumnModes.HasFlag(NoColumnModes.NoWrite) && mapping.NestingDepth == 0).ToArray();

        // Null or empty identityColumnNames fall back to the key columns; the return skips the
        // name join below.
        if (identityColumnNames is not { } || !identityColumnNames.Any())
        {
            _matchColumns = ColumnMappings.Where(mapping => mapping.Column.IsKeyColumn).Select(mapping => mapping.Column.EscapedColumnName).ToList();
            return;
        }

        // Names are joined case-insensitively to mapped column names in the order given, and names
        // with no mapping are dropped.
        _matchColumns = identityColumnNames.Join(ColumnMappings, columnName => columnName, mapping => mapping.Column.ColumnName, (name, mapping) => mapping, StringComparer.InvariantCultureIgnoreCase).Select(mapping => mapping.Column.EscapedColumnName).ToList();
    }

    protected override ColumnMapping[] ColumnMappings { get; }

    protected override TableValuesConstructorBuilder.OperationMode OperationMode { get; }

    protected override void ExecuteChunk(IDatabaseConnection connection, int startOfLastChunk, int timeout = 7200, DbLoggingOptions logging = DbLoggingOptions.Default)
    {
        using var dbCommand = connection.CreateCommand();
        dbCommand.CommandType = CommandType.Text;

        var allColumns = ColumnMappings.Select(mapping => mapping.Column.EscapedColumnName).ToList();
        // Columns to update on a match: every written column except the match columns, which are
        // already equal once a row has matched.
        var insertColumns = ColumnMappings.Select(mapping => mapping.Column.EscapedColumnName).Except(_matchColumns).ToList();

        // insertColumns is taken from allColumns, so this holds only when no column is written at
        // all; then nothing is sent, but the builder is still reset for the next chunk.
        if (!allColumns.Any() && !insertColumns.Any())
        {
            TvcBuilder.Reset();
            return;
        }

        var builder = new System.Text.StringBuilder();

        builder.AppendFormat("MERGE INTO {0} WITH (HOLDLOCK) AS Target", TypeMapping.QualifiedTableName);
        builder.AppendLine();

        builder.Append("USING (VALUES ");
        builder.Append(TvcBuilder);
        // Unlike the identity upsert, Source has no [DbLayerSorting] column, as no result is
        // mapped back to entities.
        builder.AppendFormat(") AS Source ({0})", string.Join(", ", ColumnMappings.Select(mapping => mapping.Column.EscapedColumnName)));
        builder.AppendLine();

        builder.AppendFormat("ON {0}\n", string.Join(" AND ", _matchColumns.Select(column => "Target." + column + " = Source." + column)));

        // When every written column is a match column this branch is left out, so matching rows
        // stay untouched; columns [A] and [B] both used for matching yield an insert-only MERGE.
        if (insertColumns.Any())
        {
            builder.AppendLine("WHEN MATCHED THEN");
            builder.AppendFormat("   UPDATE SET {0}", string.Join(", ", insertColumns.Select(column => "Target." + column + " = Source." + column)));
            builder.AppendLine();
        }

        if (allColumns.Any())
        {
            builder.AppendLine("WHEN NOT MATCHED BY Target THEN");
            builder.AppendFormat("  INSERT ({0}) VALUES ({0})", string.Join(", ", allColumns));
        }

        // SQL Server requires a MERGE statement to end with a semicolon.
        builder.AppendLine(";");

        dbCommand.CommandText = builder.ToString();
        dbCommand.AddParameter(TvcBuilder.ParameterizedValues);

        _ = connection.ExecuteNonQuery(dbCommand, timeout: timeout, logging: logging);

        //
        // Reset the tvc for reuse of this command
        //
        TvcBuilder.Reset();
    }
}
