using System.Threading;
using System.Threading.Tasks;

using CYLATRO.Database;

namespace CYLATRO.Framework.Database;

/// <summary>
/// Factory to create a new database connection using configured database connection data.
/// </summary>
public interface IDatabaseConnectionFactory
{
    /// <summary>
    /// Asynchronously creates a new database connection.
    /// </summary>
    /// <param name="cancellationToken">Optional cancellation token.</param>
    /// <returns>Returns a new database connection.</returns>
    Task<IDatabaseConnection> CreateAsync(CancellationToken cancellationToken = default);
}
