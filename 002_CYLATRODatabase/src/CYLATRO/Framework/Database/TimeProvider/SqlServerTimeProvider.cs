/*
 * Supplies the current UTC time based on SQL Server. It stores a server time read by a query
 * together with a local monotonic timestamp, and adds the local time elapsed since then, so reads
 * need no round trip to the server. Each read checks whether the refresh interval has passed since
 * the last attempt and, if so, starts one background sync without awaiting it. Until a sync
 * succeeds, the system clock is used. A failed sync is logged and keeps the previous state.
 */
using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace CYLATRO.Framework.Database.TimeProvider;

/// <summary>
/// Time provider based on sql server time.
/// </summary>
public sealed class SqlServerTimeProvider : System.TimeProvider
{
    private readonly IServiceScopeFactory _scopeFactory;
    private readonly IOptionsMonitor<SqlServerTimeProviderOptions> _options;
    private readonly ILogger<SqlServerTimeProvider> _logger;

    /// <summary>
    /// A 0/1 flag claimed with CompareExchange, so at most one sync runs at a time; SyncAsync
    /// resets it in its finally block.
    /// </summary>
    private int _syncInProgress;
    /// <summary>
    /// Timestamp of the last finished attempt, successful or not. A value of 0 means no attempt
    /// yet, so the first read starts a sync. It is accessed through Interlocked because a long is
    /// not read or written atomically on every platform.
    /// </summary>
    private long _lastAttemptTimestamp;
    /// <summary>
    /// Replaced as a whole immutable object, so readers always get a matching server time and
    /// timestamp; volatile makes the newest reference visible to other threads.
    /// </summary>
    private volatile SyncState? _syncState;

    /// <summary>
    /// Initializes a new instance of the <see cref="SqlServerTimeProvider"/> class.
    /// </summary>
    /// <param name="scopeFactory">Scope factory.</param>
    /// <param name="options">Options.</param>
    /// <param name="logger">Logger.</param>
    public SqlServerTimeProvider(
        IServiceScopeFactory scopeFactory,
        IOptionsMonitor<SqlServerTimeProviderOptions> options,
        ILogger<SqlServerTimeProvider> logger)
    {
        _scopeFactory = scopeFactory ?? throw new ArgumentNullException(nameof(scopeFactory));
        _options = options ?? throw new ArgumentNullException(nameof(options));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <inheritdoc />
    public override DateTimeOffset GetUtcNow()
    {
        // The call may start a sync but does not await it, so this read still uses the earlier
        // state or the system clock.
        RefreshIfNeeded();

        var syncState = _syncState;
        if (syncState == null)
        {
            // no sync yet, take system time
            return base.GetUtcNow();
        }

        // For example, a server time of 12:00:00 UTC synced 90 seconds ago gives 12:01:30 UTC.
        return syncState.ServerTime + GetElapsedTime(syncState.Timestamp);
    }

    /// <inheritdoc />
    public override TimeZoneInfo LocalTimeZone => TimeZoneInfo.Local;

    private void RefreshIfNeeded()
    {
        var lastAttempt = Interlocked.Read(ref _lastAttemptTimestamp);
        if (lastAttempt != 0)
        {
            var interval = GetElapsedTime(lastAttempt);
            // The floor of one second guards against a non-positive current value. With 300
            // seconds, a last attempt 299 seconds ago returns early.
            var refreshInterval = Math.Max(1, _options.CurrentValue.RefreshIntervalSeconds);
            if (interval.TotalSeconds < refreshInterval)
            {
                return;
            }
        }

        // _lastAttemptTimestamp is updated only when a sync finishes, so reads during a running
        // sync pass the interval check; this flag turns them away.
        if (Interlocked.CompareExchange(ref _syncInProgress, 1, 0) != 0)
        {
            return;
        }

        // SyncAsync catches exceptions from its work inside its try block, so the discarded task
        // does not carry those errors.
        _ = SyncAsync();
    }

    internal async Task SyncAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            // A new scope for each sync lets this singleton resolve the scoped connection factory
            // and release what it created when the scope ends.
            await using var scope = _scopeFactory.CreateAsyncScope();
            var connectionFactory = scope.ServiceProvider.GetRequiredService<IDatabaseConnectionFactory>();
            using var connection = await connectionFactory.CreateAsync(cancellationToken).ConfigureAwait(false);

            // Only a closed connection is opened; a connection in any other state is used as it
            // is.
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }

            using var command = connection.CreateCommand();
            command.CommandText = "SELECT SYSDATETIMEOFFSET()";

            var value = command.ExecuteScalar();
            // If the scalar is not a DateTimeOffset, for example DBNull, the state stays unchanged
            // and no warning is logged.
            if (value is DateTimeOffset serverTime)
            {
                // Converting to UTC makes the sum in GetUtcNow a UTC value. The timestamp is taken
                // after ExecuteScalar returns.
                _syncState = new SyncState(serverTime.ToUniversalTime(), GetTimestamp());
            }
        }
        catch (Exception ex)
        {
            _logger.LogWarning(
                ex,
                "SqlServerTimeProvider: Synchronisation mit SQL Server fehlgeschlagen. Letzter bekannter Sync-Zustand wird beibehalten.");
        }
        finally
        {
            // Failed attempts also record the time, so a retry waits a full interval. The
            // timestamp is written before the flag is cleared, so a thread that later claims the
            // flag reads it after it was updated.
            Interlocked.Exchange(ref _lastAttemptTimestamp, GetTimestamp());
            Interlocked.Exchange(ref _syncInProgress, 0);
        }
    }

    private sealed class SyncState
    {
        public SyncState(DateTimeOffset serverTime, long timestamp)
        {
            ServerTime = serverTime;
            Timestamp = timestamp;
        }

        public DateTimeOffset ServerTime { get; }

        public long Timestamp { get; }
    }
}
