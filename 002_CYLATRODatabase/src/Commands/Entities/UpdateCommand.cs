/*
 * Writes the changed columns of tracked entities back to their rows, as a batch of UPDATE
 * statements sent in one command. For each entity, the change tracker supplies the changed
 * properties. These are reduced to writable, non-key, top-level columns, serialized and mapped,
 * and each becomes an UPDATE keyed on the entity's identity columns. Entities with nothing to
 * write still get Clean saving and saved events. Only entities that were actually written are
 * accepted by the change tracker and reported as dirty saves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Mapping;
using CYLATRO.Domain.Base;
using CYLATRO.Domain.Base.Persistence;
using CYLATRO.Shared.Extensions;
using cylatroTools.Serialization.Data;

namespace CYLATRO.Database.Commands.Entities
{
    internal sealed class UpdateCommand : EntitiesDbCommandBase, IDbUpdateCommand
    {
        private readonly IDataSerializationHandler _identitySerializationHandler;

        public UpdateCommand(IList entities)
            : base(entities)
        {
            // The handler reads the key properties in KeyColumns order, which matches idColumns
            // and idColumnNames below.
            _identitySerializationHandler = DataSerializationHandlerLocator.Instance.GetFor(Type, TypeMapping.KeyColumns.Select(mapping => mapping.Property.Name).ToArray());
        }

        public int Execute(IDatabaseConnection connection, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            List<IColumnInfo> idColumns = TypeMapping.KeyColumns.Select(mapping => mapping.Column)
                                                      .ToList();

            string[] idColumnNames = idColumns.Select(c => c.ColumnName)
                                              .ToArray();

            // A single command collects the parameters of every statement, so a failure aborts the
            // whole batch.
            IDbCommand command = connection.CreateCommand();
            command.CommandType = CommandType.Text;

            StringBuilder statementBuilder = new StringBuilder();
            List<object> updatedItems = new List<object>();

            ColumnMapper columnMapper = new ColumnMapper(TypeMapping.ColumnMappings);

            int i = 0;
            foreach (object entity in Entities)
            {
                List<ColumnMapping> changedMappings = null;

                if (ChangeTracker.HasPendingChanges(entity))
                {
                    var changedProperties = ChangeTracker.GetChangedProperties(entity).ToList();

                    // If the tracker reports pending changes but names no properties, every mapped
                    // column is treated as changed. Properties with no column mapping come back as
                    // null and are filtered out on the next step.
                    var dirtyMappings = changedProperties.Any() ? changedProperties.Select(property => TypeMapping.ColumnMappings[property])
                                              : TypeMapping.ColumnMappings;

                    changedMappings = dirtyMappings.Where(mapping => mapping != null && !mapping.Column.NoColumnModes.HasFlag(NoColumnModes.NoWrite) && mapping.NestingDepth == 0)
                                                   .ToList();

                    foreach (ColumnMapping idColumnMapping in TypeMapping.KeyColumns)
                    {
                        // Key columns are removed so that an UPDATE never rewrites the values its
                        // WHERE clause matches on.
                        changedMappings.Remove(idColumnMapping);
                    }
                }

                // This covers entities with no pending changes as well as entities whose changes
                // touch only key, NoWrite or nested columns.
                if (changedMappings == null || !changedMappings.Any())
                {
                    // Necessary to notify listeners when entities of this type were modified (but had nothing to write to the database)
                    PersistenceManager.OnSaving(entity.Yield(), SavingEventArgs.Clean);
                    PersistenceManager.OnSaved(entity.Yield(), SavedEventArgs.Clean);
                    continue; // No changes have been recorded
                }

                PersistenceManager.OnSaving(entity.Yield(), SavingEventArgs.Dirty);

                List<IColumnInfo> columns = changedMappings.Select(mapping => mapping.Column)
                                                           .ToList();

                string[] columnNames = columns.Select(c => c.ColumnName)
                                              .ToArray();

                string[] propertyNames = changedMappings.Select(mapping => mapping.Property.Name)
                                                           .ToArray();

                object[] serializationData = new object[changedMappings.Count];
                // The handler is fetched per entity, because each entity can have a different set
                // of changed properties.
                IDataSerializationHandler serializationHandler = DataSerializationHandlerLocator.Instance.GetFor(Type, propertyNames);
                serializationHandler.Serialize(entity, serializationData);

                columnMapper.MapValues(columnNames, serializationData);

                object[] identityData = new object[_identitySerializationHandler.Count];
                _identitySerializationHandler.Serialize(entity, identityData);

                columnMapper.MapValues(idColumnNames, identityData);

                // The "_i" suffix gives each entity's parameters distinct names within the shared
                // command. For example, the second updated entity gets the suffix "_1".
                var updateParameters = command.AddParameter(columns, serializationData, "_" + i.ToString());
                var identityParameters = command.AddParameter(idColumns, identityData, "_" + i.ToString());

                // The parameters keep the order of columnNames and idColumnNames, so the index
                // pairs each column with its own value. For example, "UPDATE T SET Name = p, Qty =
                // q WHERE Id = r;".
                statementBuilder.AppendFormat("UPDATE {0} SET {1} WHERE {2};",
                                              TypeMapping.QualifiedTableName,
                                              string.Join(", ", updateParameters.Select((parameter, index) => $"{columnNames[index]} = {parameter}")),
                                              string.Join(" AND ", identityParameters.Select((parameter, index) => $"{idColumnNames[index]} = {parameter}")));

                statementBuilder.AppendLine();

                updatedItems.Add(entity);
                // i counts only the entities that were written, so the suffixes stay consecutive
                // even when clean entities are skipped.
                i++;
            }

            if (updatedItems.Any())
            {
                command.CommandText = statementBuilder.ToString();
                // The returned value is the total reported across all statements in the batch.
                int rows = connection.ExecuteNonQuery(command, timeout: timeout, logging: logging);

                // This is needed to update model properties like GUIDs.
                ChangeTracker.AcceptChanged(updatedItems);

                PersistenceManager.OnSaved(updatedItems, SavedEventArgs.Dirty);

                return rows;
            }

            // When no entity had anything to write, no command is executed and the result is zero.
            return 0;
        }
    }
}
