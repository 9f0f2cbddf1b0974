using System.Threading;
using System.Threading.Tasks;

using CYLATRO.Framework.Database.Configuration;

namespace CYLATRO.Framework.Database;

/// <summary>
/// Provider for database settings.
/// Settings are cached in memory, so after they've been loaded once, 
/// they will remain available at all times until <see cref="IDatabaseSettingsProvider"/> is destroyed.
/// </summary>
public interface IDatabaseSettingsProvider
{
    /// <summary>
    ///  <c>true</c> if settings are loaded and cached.
    /// </summary>
    bool IsReady { get; }

    /// <summary>
    /// Asynchronously loads database configuration from either memory or configuration provider.
    /// </summary>
    /// <param name="cancellationToken">Optional cancellation token.</param>
    /// <returns>Returns database configuration.</returns>
    ValueTask<DatabaseSettingOptions> GetAsync(CancellationToken cancellationToken = default);
}
