/*
 * Deletes entities whose table has a composite key, in one DELETE statement. Each entity's key
 * values are read through a serialization handler, converted by the column mapper, and added as a
 * row of parameters. The WHERE clause is then an OR of per-entity AND groups. The persistence
 * manager is notified before the statement runs and again after it.
 */
using System;
using System.Collections;
using System.Linq;
using CYLATRO.Database.Mapping;
using CYLATRO.Domain.Base.Persistence;
using CYLATRO.Shared.Extensions;
using cylatroTools.Serialization.Data;

namespace CYLATRO.Database.Commands.Entities
{
    internal sealed class MultipleKeyDeleteCommand : EntitiesDbCommandBase, IDbDeleteCommand
    {
        public MultipleKeyDeleteCommand(IList entities)
            : base(entities)
        {
        }

        public int Execute(IDatabaseConnection connection)
        {
            PersistenceManager.OnDeleting(Entities);

            var keyColumns = TypeMapping.KeyColumns.ToList();
            var keyColumnNames = keyColumns.Select(column => column.Column.ColumnName).ToArray();
            var keyPropertyNames = keyColumns.Select(column => column.Property.Name).ToArray();

            // The handler reads just the key properties, in the same order as keyColumns. The
            // keyData buffer is refilled for each entity.
            var serializationHandler = DataSerializationHandlerLocator.Instance.GetFor(Type, keyPropertyNames);
            var keyData = new object[keyPropertyNames.Length];
            var columnMapper = new ColumnMapper(TypeMapping.ColumnMappings);

            var command = connection.CreateCommand();
            // The lambda runs as AddAnonymousParameter enumerates the entities, so values are
            // serialized and mapped lazily, one entity at a time.
            var parameters = command.AddAnonymousParameter(
                Entities.Cast<object>()
                        .Select(item =>
                                {
                                    serializationHandler.Serialize(item, keyData);
                                    columnMapper.MapValues(keyColumnNames, keyData);
                                    return keyData;
                                }),
                keyPropertyNames);

            command.CommandType = System.Data.CommandType.Text;
            // Each parameter group p lines up by index with keyColumns. For two entities and key
            // columns A and B, the condition has the form (A = x1 AND B = y1) OR (A = x2 AND B =
            // y2), where each x and y is a parameter.
            command.CommandText = $"DELETE FROM {TypeMapping.QualifiedTableName} WHERE {string.Join(" OR ", parameters.Select(p => $"({string.Join(" AND ", p.Select((px, index) => $"{keyColumns[index].Column.EscapedColumnName} = {px}"))})"))};";

            int rows = connection.ExecuteNonQuery(command);

            // OnDeleted runs only if ExecuteNonQuery returns normally. If the statement throws,
            // listeners have seen OnDeleting but never OnDeleted.
            PersistenceManager.OnDeleted(Entities);

            return rows;
        }
    }
}
