/*
 * Deletes entities of a table with a composite key in one DELETE whose WHERE clause ORs together
 * one parenthesized AND group of key comparisons per entity. Key values are read from each entity
 * by a serialization handler, passed through ColumnMapper and bound as parameters.
 * PersistenceManager is notified before and after the delete, and the affected row count is
 * returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Mapping;
using CYLATRO.Framework.Core.Tools.Serialization.Data;
using CYLATRO.Framework.Database.Commands;
using CYLATRO.Framework.Database.Commands.Entities;

namespace CYLATRO.Framework.Database.Commands.Entities;

// ReSharper disable once InconsistentNaming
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
        var serializationHandler = DataSerializationHandlerLocator.Instance.GetFor(Type, keyPropertyNames);
        // One buffer, refilled by the serializer for each entity and then passed to MapValues
        // before being handed over as that entity's parameter values.
        var keyData = new object[keyPropertyNames.Length];
        var columnMapper = new ColumnMapper(TypeMapping.ColumnMappings);

        using var dbCommand = connection.CreateCommand();

        var dataParameters = dbCommand.AddAnonymousParameter(Entities.Cast<object>().Select(item =>
            {
                serializationHandler.Serialize(item, keyData);
                columnMapper.MapValues(keyColumnNames, keyData);

                return keyData;
            }),
            keyPropertyNames
        );

        dbCommand.CommandType = CommandType.Text;
        // Parameters in each group are paired with key columns by position, so two entities keyed
        // on [Id] and [Lang] give WHERE ([Id] = first AND [Lang] = second) OR ([Id] = third AND
        // [Lang] = fourth).
        dbCommand.CommandText = string.Format(CultureInfo.InvariantCulture, "DELETE FROM {0} WHERE {1};", TypeMapping.QualifiedTableName, string.Join(" OR ", dataParameters.Select(p => string.Format(CultureInfo.InvariantCulture, "({0})", string.Join(" AND ", p.Select((px, index) => string.Format(CultureInfo.InvariantCulture, "{0} = {1}", keyColumns[index].Column.EscapedColumnName, px)))))));

        var result = connection.ExecuteNonQuery(dbCommand);

        // OnDeleted runs only after ExecuteNonQuery returns; an exception from the delete skips
        // it.
        PersistenceManager.OnDeleted(Entities);

        return result;
    }
}
