/*
 * Groups several update commands behind the update-command interface, running each in list order
 * with the shared connection, timeout and logging options and returning the summed results.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JetBrains.Annotations;

namespace CYLATRO.Database.Commands.Entities
{
    internal class DbUpdateCommandTransaction : IDbUpdateCommand
    {
        #region fields

        [NotNull] private readonly IList<IDbUpdateCommand> _commands;

        #endregion

        #region constructors

        public DbUpdateCommandTransaction([NotNull] [ItemNotNull] IList<IDbUpdateCommand> commands)
        {
            _commands = commands;
        }

        #endregion

        #region methods

        public int Execute(IDatabaseConnection connection, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            // The sum is 0 for an empty list, and an exception stops the remaining commands.
            return _commands.Sum(command => command.Execute(connection, timeout, logging));
        }

        #endregion
    }
}
