/*
 * Wraps the connection from DbConnectionManager.Current in a DatabaseConnection and returns it as
 * an already completed task. The work is synchronous, and the cancellation token is not consulted.
 */
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Database;

namespace CYLATRO.Framework.Database;

internal class DatabaseConnectionFactory : IDatabaseConnectionFactory
{
    /// <inheritdoc />
    public Task<IDatabaseConnection> CreateAsync(CancellationToken cancellationToken = default)
    {
        IDatabaseConnection result = new DatabaseConnection(DbConnectionManager.Current.GetDbConnection(), true);
        return Task.FromResult(result);
    }
}
