/*
 * Single-method contract that executes against an IDatabaseConnection and returns a bool.
 */
namespace CYLATRO.Database.Commands.Entities
{
    public interface IDbExistsCommand
    {
        bool Execute(IDatabaseConnection connection);
    }
}
