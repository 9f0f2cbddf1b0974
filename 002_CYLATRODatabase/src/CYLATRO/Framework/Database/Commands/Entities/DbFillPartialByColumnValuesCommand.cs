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
internal sealed class DbFillPartialByColumnValuesCommand : IDbFillCommand
{
    /// <summary>
    ///     The columns to fetch.
    /// </summary>
    private readonly IEnumerable<string> _columns;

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
    ///     Initializes a new instance of the <see cref="DbFillPartialByColumnValuesCommand" /> class.
    /// </summary>
    /// <inheritdoc cref="DbFillByColumnValuesCommand(IDbResult, IEnumerable{IDbValue}, MissingPropertiesAction)" path="/param[@name='entities']" />
    /// <inheritdoc cref="DbFillByColumnValuesCommand(IDbResult, IEnumerable{IDbValue}, MissingPropertiesAction)" path="/param[@name='values']" />
    /// <param name="columns">The columns to fetch.</param>
    /// <inheritdoc cref="DbFillByColumnValuesCommand(IDbResult, IEnumerable{IDbValue}, MissingPropertiesAction)" path="/param[@name='missingPropertiesAction']" />
    /// <exception cref="ArgumentNullException">
    ///     <paramref name="entities" /> or <paramref name="values" /> cannot be <see langword="null" />.
    /// </exception>
    /// <exception cref="InvalidEnumArgumentException">
    ///     <paramref name="missingPropertiesAction" /> is an invalid <see cref="MissingPropertiesAction" />.
    /// </exception>
    public DbFillPartialByColumnValuesCommand(IDbResult entities, IEnumerable<IDbValue> values,
        IEnumerable<string> columns,
        MissingPropertiesAction missingPropertiesAction = MissingPropertiesAction.Ignore)
    {
        if (entities is null)
        {
            throw new ArgumentNullException(nameof(entities));
        }

        if (values is null)
        {
            throw new ArgumentNullException(nameof(values));
        }

        // Rejects undefined enum values up front, the same as the full fill command.
        if (!Enum.IsDefined(typeof(MissingPropertiesAction), missingPropertiesAction))
        {
            throw new InvalidEnumArgumentException(nameof(missingPropertiesAction), (int) missingPropertiesAction,
                typeof(MissingPropertiesAction));
        }

        _entities = entities;
        // Columns are stored unchecked and joined verbatim into the select list, so each entry
        // must already be valid SQL column text.
        _columns = columns;
        _missingPropertiesAction = missingPropertiesAction;
        // Materialized once so Any() and the parameter binding see the same values.
        _values = values.ToList();
        // Resolving the mapping in the constructor makes an unmapped type fail early.
        _typeMapping = TypeMappingLocator.Instance.GetFor(entities.Type);
    }

    /// <inheritdoc cref="IDbFillCommand.Execute" />
    public int Execute(IDatabaseConnection connection)
    {
        if (connection is null)
        {
            throw new ArgumentNullException(nameof(connection));
        }

        // Only the listed columns are selected. For columns ["A", "B"] with no values the text is
        // "SELECT A, B FROM <table>", which loads every row. Properties without a column are
        // handled by the missing-properties action.
        var commandText = _values.Any()
            ? $"SELECT {string.Join(", ", _columns)} FROM {_typeMapping.QualifiedTableName} WHERE {string.Join(" AND ", _values.Select(value => value.ToAssignmentString()))}"
            : $"SELECT {string.Join(", ", _columns)} FROM {_typeMapping.QualifiedTableName}";

        var command = connection.CreateCommand(commandText);
        // The parameters come from the same values used to build the WHERE text, so names line up.
        command.AddParameter(_values);

        return connection.Fill(_entities, command, _missingPropertiesAction, ResultSetReaderStrategyLocator.Instance.SingleResultSet);
    }
}
