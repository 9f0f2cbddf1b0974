using System;
using System.Collections.Generic;
using System.Data;
using CYLATRO.Database;
using CYLATRO.Database.Commands.Entities;
using CYLATRO.Database.DbResults;
using CYLATRO.Database.ResultSetReaders;

// ReSharper disable SuggestVarOrType_BuiltInTypes

namespace CYLATRO.Framework.Database.Commands.Entities;

/// <summary>
///     Represents a database command to fill an entity, using the given parameters.
/// </summary>
internal sealed class DbFillByQueryCommand : IDbFillCommand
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
    private readonly IEnumerable<IDbDataParameter> _parameters;

    /// <summary>
    ///     The query to execute for filling the entity.
    /// </summary>
    private readonly string _query;

    /// <summary>
    ///     Initializes a new instance of the <see cref="DbFillByQueryCommand" /> class.
    /// </summary>
    /// <param name="entities">The entities to fill.</param>
    /// <param name="query">The query to execute for filling the entity.</param>
    /// <param name="parameters">The parameters to pass to the query.</param>
    /// <param name="missingPropertiesAction">The mode to use, when encountering missing properties.</param>
    /// <exception cref="ArgumentNullException">
    ///     <paramref name="parameters" /> cannot be <see langword="null" />.
    /// </exception>
    /// <exception cref="ArgumentException">
    ///     <paramref name="query" /> cannot be empty.
    /// </exception>
    public DbFillByQueryCommand(IDbResult entities, string query, IEnumerable<IDbDataParameter> parameters, MissingPropertiesAction missingPropertiesAction = MissingPropertiesAction.Ignore)
    {
        // Both null and "" are rejected here, before any connection exists.
        if (string.IsNullOrEmpty(query))
        {
            throw new ArgumentException("Value cannot be null or empty.", nameof(query));
        }

        // Entities are stored unchecked; a null result object only fails later, inside Fill.
        _entities = entities;
        _query = query;
        // The sequence is kept as given and enumerated again on every Execute, so a lazy sequence
        // yields fresh items each time.
        _parameters = parameters ?? throw new ArgumentNullException(nameof(parameters));
        _missingPropertiesAction = missingPropertiesAction;
    }

    /// <inheritdoc cref="IDbFillCommand.Execute" />
    public int Execute(IDatabaseConnection connection)
    {
        if (connection is null)
        {
            throw new ArgumentNullException(nameof(connection));
        }

        var command = connection.CreateCommand(_query);

        // The caller's parameter objects themselves are attached, not copies.
        foreach (var parameter in _parameters)
        {
            command.Parameters.Add(parameter);
        }
            
        try
        {
            // Result is captured first so the parameters can be detached before returning.
            var result = connection.Fill(_entities, command, _missingPropertiesAction, ResultSetReaderStrategyLocator.Instance.SingleResultSet);

            return result;
        }
        finally
        {
            // IDataParameter's can only be added to one IDbCommand instance at a time
            // Clear also runs if Fill throws, so the parameters never stay attached to this command.
            command.Parameters.Clear();
        }
    }
}
