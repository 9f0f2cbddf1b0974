/*
 * Upserts a chunk of entities with one SQL Server MERGE. The rows collected in TvcBuilder become
 * the Source table, and they are matched against Target on the key columns or on the identity
 * columns named by the caller. Matched rows get their non-match columns updated, and unmatched
 * rows are inserted. The chunking and row building from KeylessCreateCommand are reused; only the
 * matching columns and the statement text change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Mapping;

namespace CYLATRO.Database.Commands.Entities
{
    internal sealed class KeylessCreateOrUpdateCommand : KeylessCreateCommand
    {
        private readonly List<string> _matchColumns;

        public KeylessCreateOrUpdateCommand(System.Collections.IList entities, IReadOnlyCollection<string> identityColumnNames)
            : base(entities)
        {
            ColumnMappings = TypeMapping.ColumnMappings
                                        .Where(mapping => !mapping.Column.NoColumnModes.HasFlag(NoColumnModes.NoWrite) && mapping.NestingDepth == 0)
                                        .ToArray();

            // When the caller names no identity columns, the mapped key columns decide whether a
            // row already exists.
            if (identityColumnNames == null || !identityColumnNames.Any())
            {
                _matchColumns = ColumnMappings
                                .Where(mapping => mapping.Column.IsKeyColumn)
                                .Select(mapping => mapping.Column.EscapedColumnName)
                                .ToList();
            }
            else
            {
                // Caller names are matched case-insensitively against the unescaped column names,
                // and the result keeps the escaped names. A name with no writable top-level
                // mapping is dropped by the join. For example, "id" matches a column named Id, and
                // "Unknown" yields nothing.
                _matchColumns = identityColumnNames.Join(ColumnMappings, 
                                                         columnName => columnName, 
                                                         mapping => mapping.Column.ColumnName, 
                                                         (name, mapping) => mapping, 
                                                         StringComparer.InvariantCultureIgnoreCase)
                                                   .Select(mapping => mapping.Column.EscapedColumnName)
                                                   .ToList();
            }
        }
        
        protected override void ExecuteChunk(IDatabaseConnection connection, int startOfLastChunk, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            IDbCommand command = connection.CreateCommand();
            command.CommandType = CommandType.Text;

            StringBuilder sb = new StringBuilder();

            List<string> insertColumns = ColumnMappings.Select(mapping => mapping.Column.EscapedColumnName).ToList();
            // The match columns are excluded from the update so that the values used in the ON
            // clause are never overwritten. Both lists hold escaped names, so Except compares like
            // with like.
            List<string> updateColumns = ColumnMappings.Select(mapping => mapping.Column.EscapedColumnName).Except(_matchColumns).ToList();

            // The update columns are a subset of the insert columns, so this only triggers when
            // there are no writable columns at all. The chunk is then dropped, but the builder is
            // still reset.
            if (!insertColumns.Any() && !updateColumns.Any())
            {
                TvcBuilder.Reset();
                return;
            }

            // HOLDLOCK keeps range locks for the whole MERGE. Without it, two concurrent upserts
            // could both see no match and insert the same row twice.
            sb.AppendFormat("MERGE INTO {0} WITH (HOLDLOCK) AS Target", TypeMapping.QualifiedTableName);
            sb.AppendLine();
            sb.Append("USING (VALUES ");
            sb.Append(TvcBuilder);
            // The Source column aliases reuse the escaped target names, which lets the ON, SET and
            // INSERT clauses refer to Source columns by the same name.
            sb.AppendFormat(") AS Source ({0})", String.Join(", ", ColumnMappings.Select(mapping => mapping.Column.EscapedColumnName)));
            sb.AppendLine();
            // For match columns A and B this yields "ON Target.A = Source.A AND Target.B =
            // Source.B".
            sb.AppendFormat("ON {0}\n", String.Join(" AND ", _matchColumns.Select(column => "Target." + column + " = Source." + column)));
            
            // If every writable column is a match column, there is nothing to update, and the WHEN
            // MATCHED branch is left out so that existing rows stay as they are.
            if (updateColumns.Any())
            {
                sb.AppendLine("WHEN MATCHED THEN");
                sb.AppendFormat("   UPDATE SET {0}", String.Join(", ", updateColumns.Select(column => "Target." + column + " = Source." + column)));
                sb.AppendLine();
            }

            if (insertColumns.Any())
            {
                sb.AppendLine("WHEN NOT MATCHED BY Target THEN");
                // The same escaped list fills both placeholders, because the Source columns carry
                // the target names. For Id, Name it gives "INSERT (Id, Name) VALUES (Id, Name)".
                sb.AppendFormat("  INSERT ({0}) VALUES ({0})", String.Join(", ", insertColumns));
            }

            // A MERGE statement must end with a semicolon in SQL Server, so it is always appended.
            sb.AppendLine(";");

            command.CommandText = sb.ToString();

            command.AddParameter(TvcBuilder.ParameterizedValues);

            connection.ExecuteNonQuery(command, timeout: timeout, logging: logging);

            TvcBuilder.Reset();
        }

        protected sealed override ColumnMapping[] ColumnMappings { get; }

        protected override TableValuesConstructorBuilder.OperationMode OperationMode { get; }
    }
}
