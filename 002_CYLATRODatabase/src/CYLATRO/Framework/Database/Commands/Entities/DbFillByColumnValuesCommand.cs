using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Commands.Entities;
using CYLATRO.Database.DbResults;
using CYLATRO.Database.Mapping;
using CYLATRO.Database.ResultSetReaders;

// ReSharper disable SuggestVarOrType_BuiltInTypes

namespace CYLATRO.Framework.Database.Commands.Entities;

/// <summary>
///     Represents a database command to fill an entity, by searching for it via its column values (i.e. columns).
/// </summary>
internal sealed class DbFillByColumnValuesCommand : IDbFillCommand
{
    /// <summary>
    ///     The entity to fill.
    /// </summary>
    private readonly IDbResult _entities;

    /// <summary>
    ///     The mode to use, when encountering missing properties.
    /// </summary>
    private readonly MissingPropertiesAction _missingPropertiesAction;

    /// <summary>
    ///     All column values to search by.
    /// </summary>
    private readonly IReadOnlyCollection<IDbValue> _values;

    /// <summary>
    ///     The type mapping for the entity to fill.
    /// </summary>
    private readonly TypeMapping _typeMapping;

    /// <summary>
    ///     Initializes a new instance of the <see cref="DbFillByColumnValuesCommand" /> class.
    /// </summary>
    /// <param name="entities">The entities to fill.</param>
    /// <param name="values">The values to search by.</param>
    /// <param name="missingPropertiesAction">The mode to use, when encountering missing properties.</param>
    /// <exception cref="ArgumentNullException">
    ///     <paramref name="entities" /> or <paramref name="values" /> cannot be <see langword="null" />.
    /// </exception>
    public DbFillByColumnValuesCommand(IDbResult entities, IEnumerable<IDbValue> values, MissingPropertiesAction missingPropertiesAction = MissingPropertiesAction.Ignore)
    {
        if (entities is null)
        {
            throw new ArgumentNullException(nameof(entities));
        }

        if (values is null)
        {
            throw new ArgumentNullException(nameof(values));
        }

        // Rejects casts such as (MissingPropertiesAction)99 that are not a declared member, before
        // they reach Fill.
        if (!Enum.IsDefined(typeof(MissingPropertiesAction), missingPropertiesAction))
        {
            throw new InvalidEnumArgumentException(nameof(missingPropertiesAction), (int) missingPropertiesAction,
                typeof(MissingPropertiesAction));
        }

        _entities = entities;
        _missingPropertiesAction = missingPropertiesAction;
        // Copied into a list so the values are read once, and so Any() and the parameter binding
        // later see the same items.
        _values = values.ToList();
        // The mapping is resolved now, so a type without a mapping fails at construction rather
        // than at Execute.
        _typeMapping = TypeMappingLocator.Instance.GetFor(entities.Type);
    }

    /// <inheritdoc cref="IDbFillCommand.Execute" />
    public int Execute(IDatabaseConnection connection)
    {
        if (connection is null)
        {
            throw new ArgumentNullException(nameof(connection));
        }

        // With no values the WHERE clause is dropped and every row of the table is loaded. For two
        // values the text reads "... WHERE a AND b", where each part is the value's assignment
        // string.
        var commandText = _values.Any()
            ? "SELECT * FROM " + _typeMapping.QualifiedTableName + " WHERE " +
              string.Join(" AND ", _values.Select(value => value.ToAssignmentString()))
            : "SELECT * FROM " + _typeMapping.QualifiedTableName;

        var command = connection.CreateCommand(commandText);
        // Binds one parameter per value, matching the placeholders in the assignment strings.
        command.AddParameter(_values);

        // The count that Fill returns is passed straight through.
        return connection.Fill(_entities, command, _missingPropertiesAction, ResultSetReaderStrategyLocator.Instance.SingleResultSet);
    }
}
