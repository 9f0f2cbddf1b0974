/*
 * Runs against an IDatabaseConnection and returns an int; timeout defaults to Sql.DefaultTimeout
 * and logging to DbLoggingOptions.Default.
 */
namespace CYLATRO.Database.Commands.Entities
{
    public interface IDbUpdateCommand
    {
        int Execute(IDatabaseConnection connection, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default);
    }
}
