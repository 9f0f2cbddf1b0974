using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using CYLATRO.Database;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Commands.Entities;
using CYLATRO.Database.Mapping;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Framework.Core.Tools.Serialization.Data;
using CYLATRO.Framework.Database.Converter;
using CYLATRO.Shared.Converters;
using ColumnAttribute = System.ComponentModel.DataAnnotations.Schema.ColumnAttribute;
using OperationMode = CYLATRO.Database.TableValuesConstructorBuilder.OperationMode;

namespace CYLATRO.Framework.Database.Commands.Entities;

/// <summary>
///     Represents the create database command for entities with identity columns.
/// </summary>
internal class IdentityCreateCommand : CreateCommandBase
{
    /// <summary>
    ///     The name of the identity column.
    /// </summary>
    protected readonly string IdColumnName;

    /// <summary>
    ///     The <see cref="IDataSerializationHandler" /> for the identity column.
    /// </summary>
    protected readonly IDataSerializationHandler IdentitySerializationHandler;

    /// <summary>
    ///     The <see cref="IValueConverter" /> for the identity column.
    /// </summary>
    protected readonly IValueConverter IdentityConverter;
        
    /// <inheritdoc cref="TableValuesConstructorBuilder.OperationMode" path="/summary" />
    protected override OperationMode OperationMode { get; } = OperationMode.InsertCommand;
    
    /// <inheritdoc />
    public IdentityCreateCommand(IList entities) 
        : base(entities)
    {
        // Single() throws unless exactly one key column is mapped, so composite or keyless types
        // cannot use this command.
        IdentitySerializationHandler = DataSerializationHandlerLocator.Instance.GetFor(Type,
            new[] { TypeMapping.KeyColumns.Single().Property.Name });
            
        // This name goes into OUTPUT INSERTED.[...] unescaped, inside brackets.
        IdColumnName = TypeMapping.KeyColumns.Single().Column.ColumnName;

        var key = TypeMapping.KeyColumns.Single();

        // Falls back to a converter that does nothing, so ConvertBack can always be called without
        // a null check.
        IdentityConverter = (key is null
            ? null
            : ValueConverterLocator.Instance.GetConverter(key.Column.Converter,
                key.Property.PropertyType)) ?? DummyConverter.Instance;

        // Key columns, columns marked NoWrite and nested mappings are left out of the INSERT list.
        // The identity value comes from the database.
        ColumnMappings = TypeMapping.ColumnMappings.Where(mapping =>
            !mapping.Column.IsKeyColumn && !mapping.Column.NoColumnModes.HasFlag(NoColumnModes.NoWrite) &&
            mapping.NestingDepth == 0).ToArray();
    }

    /// <inheritdoc cref="TableValuesConstructorBuilder.ColumnMappings" path="/summary" />
    protected override ColumnMapping[] ColumnMappings { get; }

    /// <inheritdoc />
    protected override void ExecuteChunk(IDatabaseConnection connection, int startOfLastChunk, int timeout = 7200,
        DbLoggingOptions logging = DbLoggingOptions.Default)
    {
        var command = connection.CreateCommand();
        command.CommandType = CommandType.Text;

        var commandText = new StringBuilder();

        // We default to 'SqlDbTypes.Int' because identity fields are always ints
        commandText.AppendFormat("DECLARE @Identities TABLE (Id INT NOT NULL);\r\n" +
                                 "INSERT INTO {0} ({1}) OUTPUT INSERTED.[{2}] AS [Id] INTO @Identities VALUES ",
            TypeMapping.QualifiedTableName,
            string.Join(", ", ColumnMappings.Select(mapping => mapping.Column.EscapedColumnName)),
            IdColumnName);

        // The table-value rows built for the current chunk are appended here, in entity order.
        commandText.Append(TvcBuilder);
        // Ids are returned sorted ascending, and the k-th id is written to the k-th entity of the
        // chunk. This relies on new identities rising in insert order.
        commandText.AppendLine(";\r\nSELECT [Id] FROM @Identities ORDER BY [Id];");

        command.CommandText = commandText.ToString();

        // Setting all parameters every time is necessary, because the parameter IDs are not overwritten (e.g. "@gv_2_1" for the second parameter of the second query), 
        // which can lead to undesired behaviour (query tries to take the values of the last added parameter with the same ID)
        command.AddParameter(TvcBuilder.ParameterizedValues);

        // Each result row carries one Id, read into the model class through its "Id" column
        // attribute.
        var ids = connection.Query<IdentityModel>(command, timeout: timeout, logging: logging);

        // The assertion expects one id per row in the chunk. Trace.Assert does not throw, so the
        // loop below runs on ids.Count.
        Trace.Assert(ids.Count == TvcBuilder.Rows);

        for (var k = 0; k < ids.Count; k++)
        {
            // startOfLastChunk is the offset of this chunk in Entities. With a start of 100 and
            // three ids, entities 100 to 102 receive them.
            IdentitySerializationHandler.Deserialize(Entities[startOfLastChunk + k]!, IdentityConverter.ConvertBack(ids[k].Id));
        }

        // Reset after the write-back, so the next chunk starts with an empty builder.
        TvcBuilder.Reset();
    }

    /// <summary>
    ///     Represents the data model for identities to convert.
    /// </summary>
    public class IdentityModel
    {
        /// <summary>
        ///     Gets or sets the identity.
        /// </summary>
        [Column("Id")]
        public int Id { get; set; }
    }
}
