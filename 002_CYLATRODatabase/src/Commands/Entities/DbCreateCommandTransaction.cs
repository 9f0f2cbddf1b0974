/*
 * Groups several create commands behind the create-command interface, running each one in list
 * order with the same connection, timeout and logging options and returning the sum of their
 * results.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JetBrains.Annotations;

namespace CYLATRO.Database.Commands.Entities
{
    internal class DbCreateCommandTransaction : IDbCreateCommand
    {
        #region fields

        [NotNull] private readonly IList<IDbCreateCommand> _commands;

        #endregion

        #region constructors

        public DbCreateCommandTransaction([NotNull] [ItemNotNull] IList<IDbCreateCommand> commands)
        {
            _commands = commands;
        }

        #endregion

        #region methods

        public int Execute(IDatabaseConnection connection, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            // An empty list gives 0, and if one command throws, the commands after it are not run.
            return _commands.Sum(command => command.Execute(connection, timeout, logging));
        }

        #endregion
    }
}
