/*
 * Runs each delete command in list order on one connection and sums their counts. Only after all
 * have finished does it ask the notification manager for a single cache check.
 */
using System.Collections.Generic;
using System.Linq;

using CYLATRO.Domain.Base.Persistence;

namespace CYLATRO.Database.Commands.Entities
{
    internal sealed class DbDeleteCommandBatch : IDbDeleteCommand
    {
        private readonly IList<IDbDeleteCommand> _commands;

        public DbDeleteCommandBatch(IList<IDbDeleteCommand> commands)
        {
            _commands = commands;
        }

        public int Execute(IDatabaseConnection connection)
        {
            var number = _commands.Sum(command => command.Execute(connection));

            PersistNotificationManager.Instance.ForceCacheCheck();

            return number;
        }
    }
}
