/*
 * Inserts entities into their mapped table in chunks and writes each database-generated identity
 * back into its entity. The constructor resolves the single key column, a serializer for its
 * property and a converter for its value. It also picks the columns to insert: those that are not
 * key columns, are not marked NoWrite and have nesting depth 0. ExecuteChunk builds an INSERT
 * whose OUTPUT clause collects new ids into a table variable, binds the rows gathered in
 * TvcBuilder, reads the ids back in ascending order, assigns them to the entities starting at
 * startOfLastChunk, and resets the builder.
 */
using System.Collections;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Text;
using cylatroTools.Serialization.Data;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Converter;
using CYLATRO.Database.Mapping;
using CYLATRO.Shared.Converters;

namespace CYLATRO.Database.Commands.Entities
{
    internal class IdentityCreateCommand : CreateCommandBase
    {
        protected readonly string IdColumnName;
        protected readonly IDataSerializationHandler IdentitySerializationHandler;
        protected readonly IValueConverter IdentityConverter;
        protected override TableValuesConstructorBuilder.OperationMode OperationMode { get; } = TableValuesConstructorBuilder.OperationMode.InsertCommand;

        public IdentityCreateCommand(IList entities)
            : base(entities)
        {
            // Single throws unless the mapping has exactly one key column, so this command needs a
            // single-column key.
            IdentitySerializationHandler = DataSerializationHandlerLocator.Instance.GetFor(Type, new[] {TypeMapping.KeyColumns.Single().Property.Name});
            IdColumnName = TypeMapping.KeyColumns.Single().Column.ColumnName;
            var keyColumn = TypeMapping.KeyColumns.Single();
            // Falls back to DummyConverter when no converter is found, so ExecuteChunk can call
            // ConvertBack without a null check.
            IdentityConverter = (keyColumn == null ? null : ValueConverterLocator.Instance.GetConverter(keyColumn.Column.Converter, keyColumn.Property.PropertyType)) ?? DummyConverter.Instance;
            ColumnMappings = TypeMapping.ColumnMappings.Where(mapping => !mapping.Column.IsKeyColumn && !mapping.Column.NoColumnModes.HasFlag(NoColumnModes.NoWrite) && mapping.NestingDepth == 0).ToArray();
        }

        protected override void ExecuteChunk(IDatabaseConnection connection, int startOfLastChunk, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            var command = connection.CreateCommand();
            command.CommandType = CommandType.Text;
            var queryText = new StringBuilder();
            queryText.AppendFormat("DECLARE @Identities TABLE (Id INT NOT NULL);\r\nINSERT INTO {0} ({1}) OUTPUT INSERTED.[{2}] AS [Id] INTO @Identities VALUES ", TypeMapping.QualifiedTableName, string.Join(", ", ColumnMappings.Select(mapping => mapping.Column.EscapedColumnName)), IdColumnName);
            queryText.Append(TvcBuilder);
            // The ids are sorted ascending and matched to entities by position, which relies on
            // the inserted rows getting increasing ids in the order of the VALUES rows.
            queryText.AppendLine(";\r\nSELECT [Id] FROM @Identities ORDER BY [Id];");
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

        public class IdentityModel
        {
            [Column("Id")]
            public int Id
            {
                get;
                set;
            }
        }
    }
}
