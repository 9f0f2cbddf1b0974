/*
 * Inserts or updates a chunk of entities in one SQL Server MERGE statement and writes the identity
 * values the database generates back into the entities. The constructor picks the top-level
 * writable columns and the columns that decide whether a source row matches a table row.
 * ExecuteChunk builds the MERGE around the rows the base class collected in TvcBuilder, runs it,
 * and gives each returned id to the entity at the same position in Entities. TvcBuilder is reset
 * at the end so the same command object can process the next chunk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using CYLATRO.Database;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Mapping;
using CYLATRO.Framework.Core.Tools.Serialization.Data;

namespace CYLATRO.Framework.Database.Commands.Entities;

internal sealed class IdentityCreateOrUpdateCommand : IdentityCreateCommand
{
    private readonly List<string> _matchColumns;

    public IdentityCreateOrUpdateCommand(IList entities, IReadOnlyCollection<string> identityColumnNames)
        : base(entities)
    {
        // Columns flagged NoWrite and mappings with a nesting depth other than zero are left out,
        // so only top-level writable columns appear in the Source column list and the MERGE.
        ColumnMappings = TypeMapping.ColumnMappings.Where(mapping => !mapping.Column.NoColumnModes.HasFlag(NoColumnModes.NoWrite) && mapping.NestingDepth == 0).ToArray();

        // With null or empty identityColumnNames the key columns decide a match; otherwise each
        // given name is joined case-insensitively to a mapped column name and names without a
        // mapping are dropped, so "id" finds a column named "Id".
        if (identityColumnNames is not { } || !identityColumnNames.Any())
        {
            _matchColumns = ColumnMappings.Where(mapping => mapping.Column.IsKeyColumn).Select(mapping => mapping.Column.EscapedColumnName).ToList();
        }
        else
        {
            _matchColumns = identityColumnNames.Join(ColumnMappings, columnName => columnName, mapping => mapping.Column.ColumnName, (name, mapping) => mapping, StringComparer.InvariantCultureIgnoreCase).Select(mapping => mapping.Column.EscapedColumnName).ToList();
        }

        // The Source column list built in ExecuteChunk starts with [DbLayerSorting], and the final
        // SELECT orders the returned ids by it.
        TvcBuilder.IncludeUniqueIdentifier = true;
    }

    protected override ColumnMapping[] ColumnMappings { get; }

    protected override TableValuesConstructorBuilder.OperationMode OperationMode { get; }

    protected override void ExecuteChunk(IDatabaseConnection connection, int startOfLastChunk, int timeout = 7200, DbLoggingOptions logging = DbLoggingOptions.Default)
    {
        using var dbCommand = connection.CreateCommand();
        dbCommand.CommandType = CommandType.Text;
        var builder = new StringBuilder();

        // Non-key column names; this sequence supplies both the INSERT column list and its VALUES
        // list below.
        var updateMappings = ColumnMappings.Where(mapping => !mapping.Column.IsKeyColumn).Select(mapping => mapping.Column.EscapedColumnName);
        // Match columns are left out of the UPDATE SET list because they are equal on both sides
        // once a row has matched, unless none else remain; then one is set to itself.
        var insertMappings = ColumnMappings.Where(mapping => !mapping.Column.IsKeyColumn).Select(mapping => mapping.Column.EscapedColumnName).Except(_matchColumns).ToList();
        if (insertMappings.Count == 0) insertMappings = updateMappings.Intersect(_matchColumns).Take(1).ToList();

        // Table variable that gathers the sorting value and new identity of each inserted row,
        // read back by the final SELECT.
        builder.AppendLine("DECLARE @Identities TABLE ([DbLayerSorting] INT NOT NULL, [Id] INT NOT NULL);");

        builder.AppendFormat("MERGE INTO {0} WITH (HOLDLOCK) AS Target USING (VALUES ", TypeMapping.QualifiedTableName);
        builder.Append(TvcBuilder);
        builder.AppendFormat(") AS Source ({0})",
            string.Join(", ", new[]
            {
                "[DbLayerSorting]"
            }.Concat(ColumnMappings.Select(mapping => mapping.Column.EscapedColumnName))));
        builder.AppendLine();

        // Several match columns are joined with AND, so a row matches only when all of them are
        // equal; [A] and [B] give Target.[A] = Source.[A] AND Target.[B] = Source.[B].
        builder.AppendFormat("ON {0}", string.Join(" AND ", _matchColumns.Select(column => "Target." + column + " = Source." + column)));
        builder.AppendLine();

        builder.AppendLine("WHEN MATCHED THEN");
        builder.AppendFormat("   UPDATE SET {0}", string.Join(", ", insertMappings.Select(column => "Target." + column + " = Source." + column)));
        builder.AppendLine();

        builder.AppendLine("WHEN NOT MATCHED BY Target THEN");
        // {0} fills both the INSERT column list and the VALUES list because Source exposes its
        // columns under the same escaped names as the target table.
        builder.AppendFormat("  INSERT ({0}) VALUES ({0}) OUTPUT Source.[DbLayerSorting] AS [DbLayerSorting], INSERTED.[{1}] AS [Id] INTO @Identities;", string.Join(", ", updateMappings), IdColumnName);
        builder.AppendLine();

        // Ordering by [DbLayerSorting] returns the ids in the chunk's row order, which the loop
        // below relies on when it pairs ids with entities by index.
        builder.AppendLine("SELECT [Id] FROM @Identities ORDER BY [DbLayerSorting];");

        dbCommand.CommandText = builder.ToString();
        dbCommand.AddParameter(TvcBuilder.ParameterizedValues);

        var deserializedIds = connection.Query<IdentityModel>(dbCommand, timeout: timeout, logging: logging);
        System.Diagnostics.Trace.Assert(deserializedIds.Count == TvcBuilder.Rows);
        for (var i = 0; i < deserializedIds.Count; i++)
        {
            // startOfLastChunk maps a chunk position back to Entities; with a chunk starting at
            // 500, the third id (i = 2) goes to Entities[502].
            var entity = Entities[startOfLastChunk + i];

            IdentitySerializationHandler.Deserialize(entity, new object[] { IdentityConverter.ConvertBack(deserializedIds[i].Id) });
        }

        //
        // Reset the tvc for reuse of this command
        //
        TvcBuilder.Reset();
    }
}
