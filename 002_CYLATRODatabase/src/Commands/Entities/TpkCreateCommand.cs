/*
 * Inserts entities whose single integer key comes from TpkManager instead of from the database. A
 * block of ids is reserved up front, and each entity without a positive key receives the next one,
 * written back into the entity. Each entity is then inserted with its own parameterized INSERT.
 * Afterwards the change tracker accepts the changes and the saved event is raised.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Mapping;
using CYLATRO.Domain.Base.Persistence;
using cylatroTools.Serialization.Data;

namespace CYLATRO.Database.Commands.Entities
{
    internal sealed class TpkCreateCommand : EntitiesDbCommandBase, IDbCreateCommand
    {
        private readonly IDataSerializationHandler _identitySerializationHandler;

        public TpkCreateCommand(IList entities)
            : base(entities)
        {
            // Single() requires exactly one key column, so a type with a composite key fails here,
            // at construction.
            _identitySerializationHandler = DataSerializationHandlerLocator.Instance.GetFor(Type, new[] { TypeMapping.KeyColumns.Single().Property.Name });
        }

        public int Execute(IDatabaseConnection connection, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            object[] identityData = new object[1];

            PersistenceManager.OnSaving(Entities, SavingEventArgs.Dirty);

            ColumnMapper columnMapper = new ColumnMapper(TypeMapping.ColumnMappings);
            // Only writable top-level columns go into the INSERT, and the key column is included
            // so that the assigned id is written.
            var columnMappings = TypeMapping.ColumnMappings.Where(mapping => !mapping.Column.NoColumnModes.HasFlag(NoColumnModes.NoWrite) && mapping.NestingDepth == 0)
                                                           .ToList();

            IDataSerializationHandler serializationHandler = DataSerializationHandlerLocator.Instance.GetFor(Type, columnMappings.Select(mapping => mapping.Property.Name));
            object[] serializedData = new object[columnMappings.Count];

            string[] serializedColumnNames = columnMappings.Select(mapping => mapping.Column.ColumnName)
                                                           .ToArray();

            // One id is reserved per entity, even for entities that already have a key. For
            // example, with keys 0, 7 and 0, three ids are fetched and two are dequeued.
            Queue<int> ids = new Queue<int>(TpkManager.Instance
                                                      .GetNextIds(connection, TypeMapping.Table, Entities.Count, TypeMapping.Database));

            foreach (object entity in Entities)
            {
                _identitySerializationHandler.Serialize(entity, identityData);

                // A key of zero or less counts as unassigned. The dequeued id is deserialized back
                // into the entity before its columns are serialized, so the INSERT and the
                // in-memory object carry the same key.
                if (Convert.ToInt32(identityData[0]) <= 0)
                {
                    identityData[0] = ids.Dequeue();
                    _identitySerializationHandler.Deserialize(entity, identityData);
                }

                IDbCommand command = connection.CreateCommand();
                command.CommandType = CommandType.Text;

                serializationHandler.Serialize(entity, serializedData);
                columnMapper.MapValues(serializedColumnNames, serializedData);

                // The parameters follow the order of columnMappings, which is also the order of
                // serializedData and of the column list in the statement.
                IDbDataParameter[] parameters = command.AddParameter(columnMappings.Select(mapping => mapping.Column), serializedData);

                command.CommandText = $"INSERT INTO {TypeMapping.QualifiedTableName} ({String.Join(", ", columnMappings.Select(mapping => mapping.Column.EscapedColumnName))}) VALUES ({String.Join(", ", parameters.Select(parameter => parameter.ParameterName))});";
                
                // Each entity runs as its own statement, so a failure partway through leaves the
                // earlier rows inserted and skips AcceptChanged and OnSaved.
                connection.ExecuteNonQuery(command, timeout: timeout, logging: logging);
            }

            // This is needed to update model properties like GUIDs. 
            ChangeTracker.AcceptChanged(Entities);
            PersistenceManager.OnSaved(Entities, SavedEventArgs.Dirty);

            // The count is the number of entities passed in, not a row count reported by the
            // database.
            return Entities.Count;
        }
    }
}
