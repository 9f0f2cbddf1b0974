/*
 * Builds one batched SQL text of UPDATE statements for a list of entities and runs it with a
 * single non-query call. For each entity, the change tracker decides which mapped columns go into
 * SET; entities with nothing writable only raise clean saving and saved notifications. Changed
 * values and key values are serialized into arrays, passed through the column mapper and added as
 * parameters. Changes are accepted and dirty saved notifications raised only after the batch
 * executes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;

using CYLATRO.Database;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Commands.Entities;
using CYLATRO.Database.Mapping;
using CYLATRO.Domain.Base;
using CYLATRO.Domain.Base.Persistence;
using CYLATRO.Framework.Core.Tools.Serialization.Data;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Framework.Database.Commands.Entities;

/// <summary>
/// Data command to update one or more entities in a database.
/// </summary>
internal sealed class UpdateCommand : EntitiesDbCommandBase, IDbUpdateCommand
{
    /// <summary>
    /// Serialization handler to serialize entity identities (primary key).
    /// </summary>
    private readonly IDataSerializationHandler _identitySerializationHandler;

    /// <summary>
    /// Initializes a new instance of the <see cref="UpdateCommand"/> class.
    /// </summary>
    /// <param name="entities">A list of entities that is to be updated in the database.</param>
    public UpdateCommand(IList entities) : base(entities)
    {
        // Built once and reused for every entity in Execute; it serializes only the key
        // properties, in KeyColumns order, so its values line up with the key column names built
        // the same way in Execute.
        this._identitySerializationHandler = DataSerializationHandlerLocator.Instance.GetFor(
            this.Type,
            mappedProperties: (from mapping in this.TypeMapping.KeyColumns
                               select mapping.Property.Name).ToArray());
    }

    /// <inheritdoc />
    public int Execute(IDatabaseConnection connection, int timeout = 7200, DbLoggingOptions logging = DbLoggingOptions.Default)
    {
        // Key columns and names are computed once, because every statement's WHERE clause uses the
        // same key columns.
        var idColumnInfos = (from mapping in this.TypeMapping.KeyColumns
                             select mapping.Column).ToList();
        var idColumnNames = (from column in idColumnInfos
                             select column.ColumnName).ToArray();

        var command = connection.CreateCommand();
        command.CommandType = CommandType.Text;

        var commandBuilder = new StringBuilder();
        var commitedEntities = new List<object>();

        var mapper = new ColumnMapper(this.TypeMapping.ColumnMappings);
        var idx = 0;

        foreach (var entity in this.Entities)
        {
            List<ColumnMapping>? changedColumnMappings = null;

            if (ChangeTracker.HasPendingChanges(entity))
            {
                var changedProperties = ChangeTracker.GetChangedProperties(entity).ToList();
                // If the tracker reports pending changes but lists no properties, every column
                // mapping is a candidate. A property lookup can yield null, which the next filter
                // drops.
                var changedMappings = changedProperties.Any()
                    ? from property in changedProperties
                      select this.TypeMapping.ColumnMappings[property]
                    : from mapping in this.TypeMapping.ColumnMappings
                      select mapping;

                // Keeps only mappings that exist, are not marked NoWrite and are not nested
                // (NestingDepth 0).
                changedColumnMappings = (from mapping in changedMappings
                                         where mapping != null
                                            && !mapping.Column.NoColumnModes.HasFlag(NoColumnModes.NoWrite)
                                            && mapping.NestingDepth == 0
                                         select mapping).ToList();

                // Key columns are taken out of SET; they appear only in the WHERE clause.
                foreach (var idColumnMapping in this.TypeMapping.KeyColumns)
                {
                    _ = changedColumnMappings.Remove(idColumnMapping);
                }
            }

            // Null means no pending changes; an empty list means every change was filtered out.
            // Both count as clean, so no statement is added and idx does not advance.
            if (changedColumnMappings is null or { Count: <= 0 })
            {
                /* Save has been called, but the entity is actually not dirty. */

                PersistenceManager.OnSaving(entity.Yield(), SavingEventArgs.Clean);
                PersistenceManager.OnSaved(entity.Yield(), SavedEventArgs.Clean);

                continue;
            }

            PersistenceManager.OnSaving(entity.Yield(), SavingEventArgs.Dirty);

            var columnInfosToUpdate = (from mapping in changedColumnMappings
                                       select mapping.Column).ToList();
            var columnNames = (from mapping in columnInfosToUpdate
                               select mapping.ColumnName).ToArray();
            var propertyNames = (from mapping in changedColumnMappings
                                 select mapping.Property.Name).ToArray();

            var parameters = new object[changedColumnMappings.Count];
            // Created per entity, because the set of changed properties, and so the serialized
            // values, differs from entity to entity.
            var typeSerializationHandler = DataSerializationHandlerLocator.Instance.GetFor(this.Type, propertyNames);
            typeSerializationHandler.Serialize(entity, parameters);
            mapper.MapValues(columnNames, parameters);

            var idParameterValues = new object[this._identitySerializationHandler.Count];
            this._identitySerializationHandler.Serialize(entity, idParameterValues);
            mapper.MapValues(idColumnNames, idParameterValues);

            // The suffix carries the entity's position in the batch, e.g. "_0", then "_1", to keep
            // parameter names apart between statements in the one command.
            var columnParameters = command.AddParameter(
                columnInfosToUpdate,
                parameters,
                $"_{idx.ToString(CultureInfo.InvariantCulture)}");

            var idParameters = command.AddParameter(
                idColumnInfos,
                idParameterValues,
                $"_{idx.ToString(CultureInfo.InvariantCulture)}");

            // Columns and parameters are paired by index, e.g. changed Name and key Id give
            // "UPDATE <table> SET Name = <p> WHERE Id = <p>;". This relies on AddParameter
            // returning parameters in column order.
            _ = commandBuilder.AppendFormat(
                CultureInfo.InvariantCulture,
                "UPDATE {0} SET {1} WHERE {2};",
                this.TypeMapping.QualifiedTableName,
                string.Join(", ", columnParameters.Select(
                                      (parameter, index) => $"{columnNames[index]} = {parameter}")),
                string.Join(" AND ", idParameters.Select(
                                         (parameter, index) => $"{idColumnNames[index]} = {parameter}")));

            _ = commandBuilder.AppendLine();

            commitedEntities.Add(entity);
            idx++;
        }

        // With no dirty entities no command is sent, and 0 is returned.
        if (commitedEntities.Any())
        {
            /* There are actually entities which we can store in the database. */

            command.CommandText = commandBuilder.ToString();
            // If this throws, changes stay pending and no dirty saved notification is raised,
            // although OnSaving already ran for those entities.
            var rowsAffected = connection.ExecuteNonQuery(command, CancellationToken.None, timeout, logging);

            /* Reset changes after we've successfully executed the command. */

            ChangeTracker.AcceptChanged(commitedEntities);
            PersistenceManager.OnSaved(commitedEntities, SavedEventArgs.Dirty);

            // One count for the whole batch, as reported by the connection.
            return rowsAffected;
        }

        return 0;
    }
}
