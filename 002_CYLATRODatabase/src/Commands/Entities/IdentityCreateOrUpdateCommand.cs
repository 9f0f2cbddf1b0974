/*
 * Inserts or updates a list of entities in chunks with a MERGE under HOLDLOCK, and writes the
 * resulting identity of each row back into its entity. The constructor widens the base insert's
 * column set to include key columns. It chooses the match columns: the key columns by default, or
 * the given names matched case-insensitively against mapped columns. It also turns on an extra
 * per-row identifier in TvcBuilder, which the MERGE outputs next to each id so the ids can be
 * returned in source order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Mapping;

namespace CYLATRO.Database.Commands.Entities
{
    internal sealed class IdentityCreateOrUpdateCommand : IdentityCreateCommand
    {
        private readonly List<string> _matchColumns;

        public IdentityCreateOrUpdateCommand(IList entities, IReadOnlyCollection<string> identityColumnNames)
            : base(entities)
        {
            // Replaces the base class's column list so that key columns are kept: the Source row
            // set carries them and the ON clause can join on them.
            ColumnMappings = TypeMapping.ColumnMappings.Where(mapping => !mapping.Column.NoColumnModes.HasFlag(NoColumnModes.NoWrite) && mapping.NestingDepth == 0).ToArray();
            if (identityColumnNames == null || !identityColumnNames.Any())
            {
                _matchColumns = ColumnMappings.Where(mapping => mapping.Column.IsKeyColumn).Select(mapping => mapping.Column.EscapedColumnName).ToList();
            }
            else
            {
                // Given names that match no mapped column are dropped by the join, so the match
                // set can be smaller than the list passed in.
                _matchColumns = identityColumnNames.Join(ColumnMappings, columnName => columnName, mapping => mapping.Column.ColumnName, (name, mapping) => mapping, System.StringComparer.InvariantCultureIgnoreCase).Select(mapping => mapping.Column.EscapedColumnName).ToList();
            }

            TvcBuilder.IncludeUniqueIdentifier = true;
        }

        protected override void ExecuteChunk(IDatabaseConnection connection, int startOfLastChunk, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            var command = connection.CreateCommand();
            command.CommandType = CommandType.Text;
            var queryText = new StringBuilder();

            var insertColumns = ColumnMappings.Where(mapping => !mapping.Column.IsKeyColumn).Select(mapping => mapping.Column.EscapedColumnName);
            // Match columns are not updated, since they are equal on both sides anyway, unless none
            // else remain; then one is set to itself so matched rows still yield an output row.
            var updateColumns = ColumnMappings.Where(mapping => !mapping.Column.IsKeyColumn).Select(mapping => mapping.Column.EscapedColumnName).Except(_matchColumns).ToList();
            if (updateColumns.Count == 0) updateColumns = insertColumns.Intersect(_matchColumns).Take(1).ToList();
            queryText.AppendLine("DECLARE @Identities TABLE ([DbLayerSorting] INT NOT NULL, [Id] INT NOT NULL);");
            queryText.AppendFormat("MERGE INTO {0} WITH (HOLDLOCK) AS Target USING (VALUES ", TypeMapping.QualifiedTableName);
            queryText.Append(TvcBuilder);
            // [DbLayerSorting] is the first Source column, matching the extra leading value each
            // row carries once IncludeUniqueIdentifier is set.
            queryText.AppendFormat(") AS Source ({0})", string.Join(", ", (new[] {"[DbLayerSorting]"}).Concat(ColumnMappings.Select(mapping => mapping.Column.EscapedColumnName))));
            queryText.AppendLine();
            // With match columns A and B, this gives ON Target.A = Source.A AND Target.B =
            // Source.B.
            queryText.AppendFormat("ON {0}", string.Join(" AND ", _matchColumns.Select(column => "Target." + column + " = Source." + column)));
            queryText.AppendLine();
            queryText.AppendLine("WHEN MATCHED THEN");
            queryText.AppendFormat("   UPDATE SET {0}", string.Join(", ", updateColumns.Select(column => "Target." + column + " = Source." + column)));
            queryText.AppendLine();
            queryText.AppendLine("WHEN NOT MATCHED BY Target THEN");
            // This OUTPUT clause follows the last WHEN branch, so it belongs to the whole MERGE.
            // It records a row for updated rows as well as inserted ones, with INSERTED giving
            // each row's id after the action. The insert column list and its values use the same
            // names because Source exposes the mapped column names.
            queryText.AppendFormat("  INSERT ({0}) VALUES ({0}) OUTPUT Source.[DbLayerSorting] AS [DbLayerSorting], INSERTED.[{1}] AS [Id] INTO @Identities;", string.Join(", ", insertColumns), IdColumnName);
            queryText.AppendLine();
            // Ordering by the per-row sort value restores the chunk's row order, so result i pairs
            // with Entities[startOfLastChunk + i].
            queryText.AppendLine("SELECT [Id] FROM @Identities ORDER BY [DbLayerSorting];");
            command.CommandText = queryText.ToString();

            command.AddParameter(TvcBuilder.ParameterizedValues);

            var identities = connection.Query<IdentityModel>(command, timeout: timeout, logging: logging);
            Trace.Assert(identities.Count == TvcBuilder.Rows);
            for (int index = 0; index < identities.Count; index++)
            {
                IdentitySerializationHandler.Deserialize(Entities[startOfLastChunk + index], IdentityConverter.ConvertBack(identities[index].Id));
            }

            TvcBuilder.Reset();
        }

        protected override ColumnMapping[] ColumnMappings { get; }

        protected override TableValuesConstructorBuilder.OperationMode OperationMode { get; }
    }
}
