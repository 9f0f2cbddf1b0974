/*
 * A singleton that forwards Windows session-switch notifications to four handler lists: connect,
 * disconnect, logon and logoff. Handlers are combined into private delegates under one lock. The
 * first handler added on Windows subscribes once to SystemEvents.SessionSwitch.
 * HandleSessionSwitch picks the list matching the reason and invokes it outside the lock.
 */
using Microsoft.Win32;

namespace CYLATRO.WPF.Remoting
{
    /// <summary>
    /// Tells listeners when the Windows session is connected, disconnected, logged on or logged off
    /// (e.g. a remote desktop session that is closed and taken up again). The session notifications
    /// exist on Windows only; elsewhere no event is raised.
    /// </summary>
    public sealed class RemoteDesktopMessagesHookService
    {
        /// <summary>
        /// Lazy creates the only instance on first access to Instance and, in its default mode,
        /// does so thread-safely.
        /// </summary>
        private static readonly Lazy<RemoteDesktopMessagesHookService> LazyInstance = new(() => new RemoteDesktopMessagesHookService());

        private readonly object _lock = new();
        private EventHandler _sessionConnected;
        private EventHandler _sessionDisconnected;
        private EventHandler _sessionLoggedIn;
        private EventHandler _sessionLoggedOff;
        /// <summary>
        /// Set once the SessionSwitch subscription exists and never reset, so removing every
        /// handler keeps the subscription.
        /// </summary>
        private bool _hooked;

        private RemoteDesktopMessagesHookService()
        {
        }

        public static RemoteDesktopMessagesHookService Instance => LazyInstance.Value;

        public void AddSessionConnectedEventHandler(EventHandler handler) => Change(ref _sessionConnected, handler, true);

        public void AddSessionDisconnectedEventHandler(EventHandler handler) => Change(ref _sessionDisconnected, handler, true);

        public void RemoveSessionDisconnectedEventHandler(EventHandler handler) => Change(ref _sessionDisconnected, handler, false);

        public void AddSessionLoggedInHandler(EventHandler handler) => Change(ref _sessionLoggedIn, handler, true);

        public void AddSessionLoggedOffEventHandler(EventHandler handler) => Change(ref _sessionLoggedOff, handler, true);

        public void RemoveSessionLoggedOffEventHandler(EventHandler handler) => Change(ref _sessionLoggedOff, handler, false);

        private void Change(ref EventHandler handlers, EventHandler handler, bool add)
        {
            lock (_lock)
            {
                // Delegate.Combine and Remove return new delegates, so the field is replaced;
                // removing a handler that is not in the list leaves it unchanged.
                handlers = add
                    ? (EventHandler)Delegate.Combine(handlers, handler)
                    : (EventHandler)Delegate.Remove(handlers, handler);

                // Only an add can subscribe, and only once; the OperatingSystem check keeps runs
                // on other systems from touching SystemEvents.
                if (add && !_hooked && OperatingSystem.IsWindows())
                {
                    SystemEvents.SessionSwitch += HandleSessionSwitch;
                    _hooked = true;
                }
            }
        }

        private void HandleSessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            EventHandler handlers;
            lock (_lock)
            {
                // The delegate is read under the lock and invoked afterwards, so handlers run
                // without the lock held. For example, RemoteConnect invokes the connected
                // handlers, while a reason such as SessionLock maps to null and raises nothing.
                handlers = e.Reason switch
                {
                    SessionSwitchReason.ConsoleConnect or SessionSwitchReason.RemoteConnect => _sessionConnected,
                    SessionSwitchReason.ConsoleDisconnect or SessionSwitchReason.RemoteDisconnect => _sessionDisconnected,
                    SessionSwitchReason.SessionLogon => _sessionLoggedIn,
                    SessionSwitchReason.SessionLogoff => _sessionLoggedOff,
                    _ => null
                };
            }

            handlers?.Invoke(this, EventArgs.Empty);
        }
    }
}
