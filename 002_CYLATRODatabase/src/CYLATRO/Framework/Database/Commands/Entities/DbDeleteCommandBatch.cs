using System.Collections.Generic;
using System.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Commands.Entities;
using CYLATRO.Domain.Base.Persistence;

namespace CYLATRO.Framework.Database.Commands.Entities;

/// <summary>
///     Represents a delete database command, which batches multiple commands into a single operation.
/// </summary>
internal sealed class DbDeleteCommandBatch : IDbDeleteCommand
{
    /// <summary>
    ///     The commands to batch.
    /// </summary>
    private readonly IList<IDbDeleteCommand> _commands;

    /// <summary>
    ///     Initializes a new instance of the <see cref="DbDeleteCommandBatch" /> class.
    /// </summary>
    /// <param name="commands">The commands to batch.</param>
    public DbDeleteCommandBatch(IList<IDbDeleteCommand> commands)
    {
        // The list is kept by reference, so later changes to it are seen by Execute.
        _commands = commands;
    }

    /// <inheritdoc cref="IDbDeleteCommand.Execute" />
    public int Execute(IDatabaseConnection connection)
    {
        // Runs every delete in list order and sums the counts they report.
        var result = _commands.Sum(command => command.Execute(connection));

        // The cache check is forced once for the whole batch, after all deletes. If a delete
        // throws, it is skipped.
        PersistNotificationManager.Instance.ForceCacheCheck();

        return result;
    }
}
