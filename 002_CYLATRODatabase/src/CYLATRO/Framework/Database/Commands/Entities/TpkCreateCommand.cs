/*
 * Inserts entities whose single key comes from TpkManager rather than from the database, issuing
 * one INSERT per entity. A block of ids, one per entity, is fetched before the loop; an entity
 * whose key is zero or negative takes the next id from the queue and has it written back, while a
 * positive key is kept. After all inserts ChangeTracker accepts the changes, PersistenceManager is
 * told the save is done, and the entity count is returned.
 */
using System;
using System.Collections;
using CYLATRO.Domain.Base.Persistence;
using System.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Mapping;
using CYLATRO.Framework.Core.Tools.Serialization.Data;
using System.Collections.Generic;

namespace CYLATRO.Framework.Database.Commands.Entities;

internal sealed class TpkCreateCommand : EntitiesDbCommandBase, IDbCreateCommand
{
    private readonly IDataSerializationHandler _identitySerializationHandler;

    public TpkCreateCommand(IList entities) : base(entities)
    {
#pragma warning disable KS004
        // Single() throws unless the type has exactly one key column, so this command only fits
        // single-key types.
        _identitySerializationHandler = DataSerializationHandlerLocator.Instance.GetFor(Type, new[] { TypeMapping.KeyColumns.Single().Property.Name });
#pragma warning restore KS004
    }

    public int Execute(IDatabaseConnection connection, int timeout = 7200, DbLoggingOptions logging = DbLoggingOptions.Default)
    {
        var propertyValues = new object[1];

        PersistenceManager.OnSaving(Entities, SavingEventArgs.Dirty);

        var columnMapper = new ColumnMapper(TypeMapping.ColumnMappings);
        // Only top-level columns not flagged NoWrite are inserted; their order fixes the order of
        // values, names and parameters below.
        var writeableMappings = TypeMapping.ColumnMappings.Where(mapping => !mapping.Column.NoColumnModes.HasFlag(NoColumnModes.NoWrite) && mapping.NestingDepth == 0).ToList();

        var serializationHandler = DataSerializationHandlerLocator.Instance.GetFor(Type, writeableMappings.Select(mapping => mapping.Property.Name));
        var values = new object[writeableMappings.Count];
        var columnNames = writeableMappings.Select(mapping => mapping.Column.ColumnName).ToArray();
        // One id is reserved per entity, even though entities that keep their own key leave theirs
        // unused in the queue.
        var tpkQueue = new Queue<int>(TpkManager.Instance.GetNextIds(connection, TypeMapping.Table, Entities.Count, TypeMapping.Database));

        foreach (var entity in Entities)
        {
            // check to see whether the id is still valid or whether a new one has to be requested
            _identitySerializationHandler.Serialize(entity, propertyValues);
            // Convert.ToInt32 turns null into 0, so a missing key also gets a new id; keys 0, 15
            // and -1 take the first queued id, keep 15, and take the second queued id.
            if (Convert.ToInt32(propertyValues[0]) <= 0)
            {
                propertyValues[0] = tpkQueue.Dequeue();
                _identitySerializationHandler.Deserialize(entity, propertyValues);
            }

            using var dbCommand = connection.CreateCommand();
                dbCommand.CommandType = System.Data.CommandType.Text;

                // Serialized after the key is assigned, so a newly assigned id is among the
                // inserted values when the key column is writable.
                serializationHandler.Serialize(entity, values);
                columnMapper.MapValues(columnNames, values);

                var parameters = dbCommand.AddParameter(writeableMappings.Select(mapping => mapping.Column), values);

                dbCommand.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2});", TypeMapping.QualifiedTableName, string.Join(", ", writeableMappings.Select(mapping => mapping.Column.EscapedColumnName)), string.Join(", ", parameters.Select(parameter => parameter.ParameterName)));
                connection.ExecuteNonQuery(dbCommand, timeout: timeout, logging: logging);
            }

        ChangeTracker.AcceptChanged(Entities);
        PersistenceManager.OnSaved(Entities, SavedEventArgs.Dirty);

        // Returns the entity count, not the rows affected reported by each INSERT.
        return Entities.Count;
    }
}
