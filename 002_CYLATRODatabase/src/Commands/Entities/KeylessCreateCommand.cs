/*
 * Inserts a chunk of entities into a table in one multi-row INSERT statement. The base class fills
 * TvcBuilder with the row value lists and calls ExecuteChunk for each chunk. This class only adds
 * the column list and the parameters, then runs the statement. Keyless and create-or-update
 * variants build on the same column selection.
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
    internal class KeylessCreateCommand : CreateCommandBase
    {
        protected override TableValuesConstructorBuilder.OperationMode OperationMode { get; } 
            = TableValuesConstructorBuilder.OperationMode.InsertCommand;
        
        public KeylessCreateCommand(System.Collections.IList entities)
            : base(entities)
        {
            // Only writable top-level columns are inserted. Columns flagged NoWrite, and mappings
            // nested below depth zero, are left out.
            ColumnMappings = TypeMapping.ColumnMappings
                                        .Where(mapping => !mapping.Column.NoColumnModes.HasFlag(NoColumnModes.NoWrite) && mapping.NestingDepth == 0)
                                        .ToArray();
        }

        protected override void ExecuteChunk(IDatabaseConnection connection, int startOfLastChunk, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            IDbCommand command = connection.CreateCommand();
            command.CommandType = CommandType.Text;

            StringBuilder sb = new StringBuilder();
            // The column order here has to match the value order that TvcBuilder wrote into each
            // row. The base class builds those rows from this same ColumnMappings array.
            sb.AppendFormat("INSERT INTO {0} ({1}) VALUES ", TypeMapping.QualifiedTableName, String.Join(", ", ColumnMappings.Select(mapping => mapping.Column.EscapedColumnName)));
            sb.Append(TvcBuilder);
            sb.AppendLine(";");

            command.CommandText = sb.ToString();

            command.AddParameter(TvcBuilder.ParameterizedValues);
            
            connection.ExecuteNonQuery(command, timeout: timeout, logging: logging);

            // Reset clears the rows and parameters of this chunk, so the next chunk starts with an
            // empty builder instead of repeating earlier rows.
            TvcBuilder.Reset();
        }

        protected override ColumnMapping[] ColumnMappings { get; }
    }
}
