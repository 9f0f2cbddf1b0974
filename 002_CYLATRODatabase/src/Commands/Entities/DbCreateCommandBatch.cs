/*
 * Runs a list of create commands one after another on the same connection, with shared timeout and
 * logging, and returns the sum of the counts each reports.
 */
using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Database.Commands.Entities
{
    internal sealed class DbCreateCommandBatch : IDbCreateCommand
    {
        private readonly IList<IDbCreateCommand> _commands;

        public DbCreateCommandBatch(IList<IDbCreateCommand> commands)
        {
            _commands = commands;
        }

        public int Execute(IDatabaseConnection connection, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            return _commands.Sum(command => command.Execute(connection, timeout, logging));
        }
    }
}
