/*
 * Runs a list of update commands one after another on the same connection, passing each the same
 * timeout and logging options, and returns the sum of their results. An empty list yields 0.
 */
using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Database.Commands.Entities
{
    internal sealed class DbUpdateCommandBatch : IDbUpdateCommand
    {
        private readonly IList<IDbUpdateCommand> _commands;

        public DbUpdateCommandBatch(IList<IDbUpdateCommand> commands)
        {
            _commands = commands;
        }

        public int Execute(IDatabaseConnection connection, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            return _commands.Sum(command => command.Execute(connection, timeout, logging));
        }
    }
}
