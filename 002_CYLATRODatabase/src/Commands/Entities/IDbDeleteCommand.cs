/*
 * Single-method contract that executes against an IDatabaseConnection and returns an int.
 */
namespace CYLATRO.Database.Commands.Entities
{
    public interface IDbDeleteCommand
    {
        int Execute(IDatabaseConnection connection);
    }
}
