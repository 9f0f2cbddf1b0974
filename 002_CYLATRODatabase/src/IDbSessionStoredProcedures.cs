/*
 * Exposes an IDatabaseConnection through its Session property.
 */
namespace CYLATRO.Database
{
    public interface IDbSessionStoredProcedures
    {
        IDatabaseConnection Session { get; }
    }
}
