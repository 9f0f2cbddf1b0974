/*
 * Blocks the caller until the provider's asynchronous settings load finishes, optionally limited
 * by a timeout.
 */
using System;
using System.Threading;
using CYLATRO.Framework.Database.Configuration;

namespace CYLATRO.Framework.Database;

public static class DatabaseSettingsProviderExtensions
{
    public static DatabaseSettingOptions Get(this IDatabaseSettingsProvider provider, TimeSpan? timeout = null)
    {
        if (provider == null)
        {
            throw new ArgumentNullException(nameof(provider));
        }

        using var ctSource = timeout.HasValue ? new CancellationTokenSource(timeout.Value) : null;

        // With no timeout the token is None, so the wait has no limit.
        var ct = ctSource?.Token ?? CancellationToken.None;

        try
        {
            return provider.GetAsync(ct).AsTask().GetAwaiter().GetResult();
        }
        catch (OperationCanceledException) when (ctSource?.IsCancellationRequested == true)
        {
            throw new TimeoutException("Timed out waiting for database settings to become available.");
        }
    }
}
