/*
 * Supplies one shared create command whose Execute does no work and returns 0, whatever
 * connection, timeout or logging is passed.
 */
namespace CYLATRO.Database.Commands.Entities
{
    internal sealed class DummyDbCreateCommand : IDbCreateCommand
    {
        public static DummyDbCreateCommand Instance = new DummyDbCreateCommand();

        private DummyDbCreateCommand()
        {
        }

        public int Execute(IDatabaseConnection connection, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            return 0;
        }
    }
}
