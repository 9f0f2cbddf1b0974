/*
 * Groups several delete commands behind the delete-command interface, running them in list order
 * on one connection, adding up their results, then asking the persist notification manager for one
 * cache check.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JetBrains.Annotations;
using CYLATRO.Domain.Base.Persistence;

namespace CYLATRO.Database.Commands.Entities
{
    internal class DbDeleteCommandTransaction : IDbDeleteCommand
    {
        #region fields

        [NotNull] private readonly IList<IDbDeleteCommand> _commands;

        #endregion

        #region constructors

        public DbDeleteCommandTransaction([NotNull] [ItemNotNull] IList<IDbDeleteCommand> commands)
        {
            _commands = commands;
        }

        #endregion

        #region methods

        public int Execute(IDatabaseConnection connection)
        {
            var regular = _commands.Sum(command => command.Execute(connection));
            // This runs once, only after every command has returned, and a throwing command skips
            // it.
            PersistNotificationManager.Instance.ForceCacheCheck();
            return regular;
        }

        #endregion
    }
}
