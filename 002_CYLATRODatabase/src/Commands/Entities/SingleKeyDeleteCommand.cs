/*
 * Deletes entities whose table has a single key column, using one DELETE ... WHERE key IN (...)
 * statement with one parameter per entity. The key values are read through a serialization handler
 * and converted by the column mapper. The persistence manager is notified before and after the
 * delete.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using CYLATRO.Domain.Base.Persistence;
using cylatroTools.Serialization.Data;
using CYLATRO.Database.Mapping;

namespace CYLATRO.Database.Commands.Entities
{
    internal sealed class SingleKeyDeleteCommand : EntitiesDbCommandBase, IDbDeleteCommand
    {
        public SingleKeyDeleteCommand(IList entities)
            : base(entities)
        {
        }

        public int Execute(IDatabaseConnection connection)
        {
            PersistenceManager.OnDeleting(Entities);

            // Every key column is serialized and mapped, but only the first one is used below.
            // This command relies on the type having exactly one key column.
            var keyColumnNames = TypeMapping.KeyColumns.Select(column => column.Column.ColumnName).ToArray();
            var keyPropertyNames = TypeMapping.KeyColumns.Select(column => column.Property.Name).ToArray();

            var serializationHandler = DataSerializationHandlerLocator.Instance.GetFor(Type, keyPropertyNames);
            var keyData = new object[keyPropertyNames.Length];
            var columnMapper = new ColumnMapper(TypeMapping.ColumnMappings);

            var command = connection.CreateCommand();
            var parameters = command.AddAnonymousParameter(
                Entities.Cast<object>()
                        .Select(item =>
                                {
                                    serializationHandler.Serialize(item, keyData);
                                    columnMapper.MapValues(keyColumnNames, keyData);
                                    // Only the first key value of each entity becomes a parameter.
                                    // The buffer is refilled on the next iteration.
                                    return keyData.First();
                                }));

            command.CommandType = CommandType.Text;
            // With three entities this gives "WHERE Key IN (p1,p2,p3)", using the generated
            // parameter names. The returned row count is the number of rows the database reports
            // as deleted.
            command.CommandText = $"DELETE FROM {TypeMapping.QualifiedTableName} WHERE {(TypeMapping.KeyColumns.First()).Column.EscapedColumnName} IN ({String.Join(",", parameters.Select(parameter => parameter.ParameterName))});";

            int rows = connection.ExecuteNonQuery(command);

            PersistenceManager.OnDeleted(Entities);

            return rows;
        }
    }
}
