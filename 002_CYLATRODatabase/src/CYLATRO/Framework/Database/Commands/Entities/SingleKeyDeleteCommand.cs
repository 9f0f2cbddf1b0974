/*
 * Deletes entities keyed by a single column with one DELETE ... WHERE key IN (...) statement. Each
 * entity's key properties are serialized and mapped to column values, the first value becomes a
 * parameter, and the parameter names fill the IN list. PersistenceManager is notified around the
 * delete, whose affected row count is returned.
 */
using System;
using System.Collections;
using System.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Mapping;
using CYLATRO.Framework.Core.Tools.Serialization.Data;
using CYLATRO.Framework.Database.Commands;
using CYLATRO.Framework.Database.Commands.Entities;

namespace CYLATRO.Framework.Database.Commands.Entities;

// ReSharper disable once InconsistentNaming
internal sealed class SingleKeyDeleteCommand : EntitiesDbCommandBase, IDbDeleteCommand
{
    public SingleKeyDeleteCommand(IList entities)
        : base(entities)
    {
    }

    public int Execute(IDatabaseConnection connection)
    {
        PersistenceManager.OnDeleting(Entities);

        var keyColumnNames = TypeMapping.KeyColumns.Select(column => column.Column.ColumnName).ToArray();
        var keyProperties = TypeMapping.KeyColumns.Select(column => column.Property.Name).ToArray();
        var serializationHandler = DataSerializationHandlerLocator.Instance.GetFor(Type, keyProperties);
        var keyData = new object[keyProperties.Length];
        var columnMapper = new ColumnMapper(TypeMapping.ColumnMappings);

        using var dbCommand = connection.CreateCommand();

        var deleteIds = dbCommand.AddAnonymousParameter(Entities.Cast<object>().Select(item =>
        {
            serializationHandler.Serialize(item, keyData);
            columnMapper.MapValues(keyColumnNames, keyData);

            // Only the first key value is used, matching the first key column named in the WHERE
            // clause below.
            return keyData.First();
        })
        );

        dbCommand.CommandType = System.Data.CommandType.Text;
        // The IN list grows by one parameter per entity; three entities keyed on [Id] give WHERE
        // [Id] IN (p1,p2,p3) with their own parameter names.
        dbCommand.CommandText = string.Format("DELETE FROM {0} WHERE {1} IN ({2});", TypeMapping.QualifiedTableName, TypeMapping.KeyColumns.First().Column.EscapedColumnName, string.Join(",", deleteIds.Select(parameter => parameter.ParameterName)));

        var result = connection.ExecuteNonQuery(dbCommand);

        PersistenceManager.OnDeleted(Entities);

        return result;
    }
}
