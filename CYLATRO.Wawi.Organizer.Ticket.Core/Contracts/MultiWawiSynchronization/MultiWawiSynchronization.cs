namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.MultiWawiSynchronization
{
    /// <summary>The installation that currently holds the right to fetch mail (the session lock).</summary>
    public interface IActiveSessionLock
    {
        string Hostname { get; }

        int ProcessId { get; }

        bool IsSameHostName { get; }

        bool IsSameProcess { get; }

        bool IsCurrentSynchronizingWawi { get; }
    }

    public sealed class ActiveSessionLockEventArgs : EventArgs
    {
        public ActiveSessionLockEventArgs(IActiveSessionLock activeSessionLock) => ActiveSessionLock = activeSessionLock;

        public IActiveSessionLock ActiveSessionLock { get; }
    }

    /// <summary>
    /// Of several installations working on one database only one fetches mail. The locker takes the lock when it is
    /// free or its holder stopped renewing it, renews it while it holds it, and says when it gains or loses it.
    /// </summary>
    public interface IProcessLocker
    {
        event EventHandler<ActiveSessionLockEventArgs> SessionLockActivated;

        event EventHandler<ActiveSessionLockEventArgs> SessionLockDeactivated;

        void SynchronizeSessionLock();

        bool IsCurrentSynchronizingWawi();

        IActiveSessionLock GetActiveSessionLock();

        void StartTimer();

        void StopTimer();
    }

    public interface IMultiWawiSynchronizationService
    {
        IProcessLocker CreateProcessLocker();
    }
}
