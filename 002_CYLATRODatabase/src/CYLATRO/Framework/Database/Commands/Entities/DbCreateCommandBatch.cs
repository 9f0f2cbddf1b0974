using System.Collections.Generic;
using System.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Commands.Entities;

namespace CYLATRO.Framework.Database.Commands.Entities;

/// <summary>
///     Represents a create database command, which batches multiple commands into a single operation.
/// </summary>
internal sealed class DbCreateCommandBatch : IDbCreateCommand
{
    /// <summary>
    ///     The commands to batch.
    /// </summary>
    private readonly IList<IDbCreateCommand> _commands;

    /// <summary>
    ///     Initializes a new instance of the <see cref="DbCreateCommandBatch" /> class.
    /// </summary>
    /// <param name="commands">The commands to batch.</param>
    public DbCreateCommandBatch(IList<IDbCreateCommand> commands)
    {
        // The list is kept by reference, so commands added to or removed from it later still take
        // part in Execute.
        _commands = commands;
    }

    /// <inheritdoc cref="IDbCreateCommand.Execute" />
    public int Execute(IDatabaseConnection connection, int timeout = 7200, 
        DbLoggingOptions logging = DbLoggingOptions.Default)
    {
        // Runs the commands in list order on the same connection and returns the summed counts; an
        // empty list returns 0. If one command throws, the ones after it never run.
        return _commands.Sum(command => command.Execute(connection, timeout, logging));
    }
}
