/*
 * Inserts a list of same-typed entities through a stored procedure that takes one table-valued
 * parameter, then writes the database-generated identity values back into the entities. The
 * constructor resolves a serialization handler and an optional value converter for the single key
 * column. Execute raises the saving notification, serializes the writable, non-key, top-level
 * columns of each entity into an object array, and maps those arrays to SQL data records sent as
 * one structured parameter. The returned ids are paired with entities by position, then changes
 * are accepted and the saved notification is raised.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Commands.Entities;
using CYLATRO.Database.Mapping;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Domain.Base.Persistence;
using CYLATRO.Framework.Core.Tools.Serialization.Data;
using CYLATRO.Framework.Database.Converter;
using CYLATRO.Shared.Converters;
using Microsoft.Data.SqlClient;
using Microsoft.Data.SqlClient.Server;
using ColumnAttribute = System.ComponentModel.DataAnnotations.Schema.ColumnAttribute;

namespace CYLATRO.Framework.Database.Commands.Entities;

/// <summary>
///     Represents the create database command for entities with identity columns.
/// </summary>
internal sealed class IdentityCreateCommandDataRecord : EntitiesDbCommandBase, IDbCreateCommand
{
    /// <summary>
    ///     The <see cref="IDataSerializationHandler" /> for the identity column.
    /// </summary>
    private readonly IDataSerializationHandler _identitySerializationHandler;

    /// <summary>
    ///     The <see cref="IValueConverter" /> for the identity column.
    /// </summary>
    private readonly IValueConverter _identityConverter;

    /// <summary>
    ///     Initializes a new instance of the <see cref="IdentityCreateCommandDataRecord" /> class.
    /// </summary>
    /// <inheritdoc cref="EntitiesDbCommandBase(IList)" path="/param[@name='entities']" />
    public IdentityCreateCommandDataRecord(IList entities) 
        : base(entities)
    {
        // Single() throws unless the mapping has exactly one key column, so only single-key types
        // can use this command.
        _identitySerializationHandler = DataSerializationHandlerLocator.Instance.GetFor(Type,
            new[] { TypeMapping.KeyColumns.Single().Property.Name });

        var key = TypeMapping.KeyColumns.Single();
        // When this stays null, Execute writes the raw int ids; otherwise each id passes through
        // ConvertBack first.
        _identityConverter = key is null
            ? null
            : ValueConverterLocator.Instance.GetConverter(key.Column.Converter, key.Property.PropertyType);
    }

    /// <inheritdoc cref="IDbCreateCommand.Execute" />
    public int Execute(IDatabaseConnection connection, int timeout = 7200,
        DbLoggingOptions logging = DbLoggingOptions.Default)
    {
        var command = connection.CreateCommand();
        command.CommandType = CommandType.Text;

        // This runs before the values are serialized below, so saving handlers run before any
        // entity state is read.
        PersistenceManager.OnSaving(Entities, SavingEventArgs.Dirty);

        var storedProcedureMapping = TypeMapping.StoredProcedureMapping;

        Trace.Assert(storedProcedureMapping != null);

        var columnMapper = new ColumnMapper(TypeMapping.ColumnMappings);
        // Key columns, NoWrite columns and nested mappings are left out; the order of this list
        // fixes the column order of every row array and of columnNames.
        var columnMappings = TypeMapping.ColumnMappings
            .Where(mapping => !mapping.Column.IsKeyColumn &&
                              !mapping.Column.NoColumnModes.HasFlag(NoColumnModes.NoWrite) &&
                              mapping.NestingDepth == 0).ToList();

        var serializationHandler =
            DataSerializationHandlerLocator.Instance.GetFor(Type, columnMappings.Select(mapping => mapping.Property.Name));

        var columnNames = columnMappings.Select(mapping => mapping.Column.ColumnName).ToArray();

        var values = Entities.Cast<object>().Select(entity =>
        {
            // Each row array has one slot per filtered mapping, filled in the same order as the
            // property names given to the handler.
            var obj = new object[columnMappings.Count];

            serializationHandler.Serialize(entity, obj);

            return obj;
        }).ToArray();

        var records = columnMapper.MapValuesToSqlDataRecord(columnNames, values);

        command.CommandText = storedProcedureMapping.CreateSpName;
        command.CommandType = CommandType.StoredProcedure;

        // The cast only succeeds when the connection creates SqlClient commands, as structured
        // parameters need SqlParameter.
        var parameter = (SqlParameter) command.CreateParameter();
        parameter.Value = records;
        parameter.SqlDbType = SqlDbType.Structured;
        parameter.TypeName = storedProcedureMapping.ParameterTypeName;
        command.Parameters.Add(parameter);

        // Use QueryMultipleResultSets to read all result tables returned by the sp
        var ids = connection.Query<IdentityModel>(command, new DbQueryParameters
        {
            MultipleResultSets = MultipleResultSetsOption.All
        }, timeout, logging);

        // Ids are matched to entities by index, so the procedure must return them in input row
        // order; for example, the third row's id goes to Entities[2].
        Trace.Assert(ids.Count == Entities.Count);

        if (_identityConverter == null)
        {
            for (var i = 0; i < Entities.Count; i++)
            {
                _identitySerializationHandler.Deserialize(Entities[i]!, ids[i].Id);
            }
        }
        else
        {
            for (var i = 0; i < Entities.Count; i++)
            {
                _identitySerializationHandler.Deserialize(Entities[i]!, _identityConverter.ConvertBack(ids[i].Id));
            }
        }

        // This runs only after every id is written back; if the query throws, neither accepting
        // changes nor OnSaved happens.
        ChangeTracker.AcceptChanged(Entities);

        PersistenceManager.OnSaved(Entities, SavedEventArgs.Dirty);

        // The count comes from the input list, so three entities return 3.
        return Entities.Count;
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
