/*
 * Lets several processes agree on one holder of a shared lock row in Ticketsystem.tSessionLock.
 * SynchronizeSessionLock takes or renews the row, reads back its holder and raises
 * SessionLockActivated or SessionLockDeactivated only when this locker's holder state flips.
 * StartTimer repeats that every 30 seconds; StopTimer and Dispose end it.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.MultiWawiSynchronization;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.MultiWawiSynchronization
{
    public sealed class MultiWawiSynchronizationService : IMultiWawiSynchronizationService
    {
        /// <summary>
        /// Each locker is built from the machine name and process id of the running process.
        /// </summary>
        public IProcessLocker CreateProcessLocker() => new ProcessLocker(Environment.MachineName, Environment.ProcessId);
    }

    /// <summary>
    /// The lock is the one row of Ticketsystem.tSessionLock: taken when missing or older than <see cref="Timeout"/>,
    /// renewed by its holder every <see cref="RenewInterval"/>.
    /// </summary>
    public sealed class ProcessLocker : IProcessLocker, IDisposable
    {
        /// <summary>
        /// The timeout is three renew intervals (3 × 30 s = 90 s), so a holder that misses two
        /// renewals still keeps the lock.
        /// </summary>
        internal static readonly TimeSpan RenewInterval = TimeSpan.FromSeconds(30);
        internal static readonly TimeSpan Timeout = TimeSpan.FromSeconds(90);

        /// <summary>
        /// The row is taken over when this instance holds it or its last renewal is older than the
        /// timeout; a missing row is inserted. The times come from the database clock, so client
        /// clocks do not matter. The final SELECT returns whoever holds the row now.
        /// </summary>
        internal const string SynchronizeSql = @"SET NOCOUNT ON;
UPDATE Ticketsystem.tSessionLock WITH (UPDLOCK, HOLDLOCK)
SET cInstanz = @cInstanz, cHostname = @cHostname, nProcessId = @nProcessId, dErneuert = SYSUTCDATETIME()
WHERE kSessionLock = 1 AND (cInstanz = @cInstanz OR dErneuert < DATEADD(SECOND, -@nTimeoutSekunden, SYSUTCDATETIME()));
IF NOT EXISTS (SELECT 1 FROM Ticketsystem.tSessionLock WHERE kSessionLock = 1)
    INSERT INTO Ticketsystem.tSessionLock (kSessionLock, cInstanz, cHostname, nProcessId, dErneuert)
    VALUES (1, @cInstanz, @cHostname, @nProcessId, SYSUTCDATETIME());
SELECT cInstanz, cHostname, nProcessId FROM Ticketsystem.tSessionLock WHERE kSessionLock = 1;";

        /// <summary>
        /// A fresh value per locker, so two lockers in the same process count as different holders.
        /// </summary>
        private readonly string _instance = Guid.NewGuid().ToString("N");
        private readonly string _hostname;
        private readonly int _processId;
        private readonly object _sync = new();
        /// <summary>
        /// The latest holder state; null until the first synchronization, when all queries answer
        /// "not the holder".
        /// </summary>
        private ActiveSessionLock _current;
        private Timer _timer;

        public ProcessLocker(string hostname, int processId)
        {
            _hostname = hostname;
            _processId = processId;
        }

        public event EventHandler<ActiveSessionLockEventArgs> SessionLockActivated;

        public event EventHandler<ActiveSessionLockEventArgs> SessionLockDeactivated;

        public void SynchronizeSessionLock()
        {
            ActiveSessionLock next;
            bool wasHolder;
            lock (_sync)
            {
                var holder = TicketsystemDatabase.Query(SynchronizeSql,
                        r => (Instanz: r.GetString("cInstanz"), Hostname: r.GetString("cHostname"), ProcessId: r.GetInt("nProcessId")),
                        ("@cInstanz", _instance), ("@cHostname", _hostname), ("@nProcessId", _processId), ("@nTimeoutSekunden", (int)Timeout.TotalSeconds))
                    .Single();
                // The previous state is kept to detect a change of holder.
                wasHolder = _current?.IsCurrentSynchronizingWawi ?? false;
                // Same host compares hostnames only, same process hostname and process id, and
                // holder only the instance value.
                next = new ActiveSessionLock(holder.Hostname, holder.ProcessId, holder.Hostname == _hostname, holder.Hostname == _hostname && holder.ProcessId == _processId,
                    holder.Instanz == _instance);
                _current = next;
            }

            // Events are raised outside the lock, and only on a change: taking the lock raises
            // Activated, losing it Deactivated, and keeping either state raises nothing.
            if (next.IsCurrentSynchronizingWawi && !wasHolder)
            {
                SessionLockActivated?.Invoke(this, new ActiveSessionLockEventArgs(next));
            }
            else if (!next.IsCurrentSynchronizingWawi && wasHolder)
            {
                SessionLockDeactivated?.Invoke(this, new ActiveSessionLockEventArgs(next));
            }
        }

        public bool IsCurrentSynchronizingWawi() => _current?.IsCurrentSynchronizingWawi ?? false;

        public IActiveSessionLock GetActiveSessionLock() => _current;

        /// <summary>
        /// StopTimer runs first, so at most one timer is active. The first tick comes only after
        /// one interval, so callers wanting an immediate state call SynchronizeSessionLock
        /// themselves.
        /// </summary>
        public void StartTimer()
        {
            StopTimer();
            _timer = new Timer(_ =>
            {
                try
                {
                    SynchronizeSessionLock();
                }
                catch (Exception ex)
                {
                    // A failed synchronization is logged and swallowed so the timer keeps running;
                    // the previous state stays in place.
                    log4net.LogManager.GetLogger(typeof(ProcessLocker)).Warn("Session lock could not be synchronized.", ex);
                }
            }, null, RenewInterval, RenewInterval);
        }

        public void StopTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }

        public void Dispose() => StopTimer();

        private sealed record ActiveSessionLock(string Hostname, int ProcessId, bool IsSameHostName, bool IsSameProcess, bool IsCurrentSynchronizingWawi)
            : IActiveSessionLock;
    }
}
