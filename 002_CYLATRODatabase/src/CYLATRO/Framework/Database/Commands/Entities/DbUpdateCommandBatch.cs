using System.Collections.Generic;
using System.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Commands.Entities;

namespace CYLATRO.Framework.Database.Commands.Entities;

/// <summary>
///     Represents a update database command, which batches multiple commands into a single operation.
/// </summary>
internal sealed class DbUpdateCommandBatch : IDbUpdateCommand
{
    /// <summary>
    ///     The commands to batch.
    /// </summary>
    private readonly IList<IDbUpdateCommand> _commands;

    /// <summary>
    ///     Initializes a new instance of the <see cref="DbUpdateCommandBatch" /> class.
    /// </summary>
    /// <param name="commands">The commands to batch.</param>
    public DbUpdateCommandBatch(IList<IDbUpdateCommand> commands)
    {
        // The list is kept by reference; Execute uses whatever it holds at that time.
        _commands = commands;
    }

    /// <inheritdoc cref="IDbUpdateCommand.Execute" />
    public int Execute(IDatabaseConnection connection, int timeout = 7200,
        DbLoggingOptions logging = DbLoggingOptions.Default)
    {
        // Runs the updates in list order with shared timeout and logging options and sums the
        // counts. An empty list yields 0.
        return _commands.Sum(command => command.Execute(connection, timeout, logging));
    }
}
