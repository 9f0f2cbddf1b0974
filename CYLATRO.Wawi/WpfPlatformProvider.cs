/*
 * Runs an action on the dispatcher's thread, directly if the caller is already there, otherwise by
 * a blocking Dispatcher.Invoke.
 */
using System.Windows.Threading;
using CYLATRO.Shared.Threading;

namespace CYLATRO.Wawi
{
    /// <summary>
    /// Runs actions on the WPF UI thread.
    /// </summary>
    public sealed class WpfPlatformProvider : IPlatformProvider
    {
        private readonly Dispatcher _dispatcher;

        public WpfPlatformProvider(Dispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public void OnUIThread(Action action)
        {
            // Calling directly avoids queueing when already on the UI thread; either way the
            // caller waits until the action ends.
            if (_dispatcher.CheckAccess())
                action();
            else
                _dispatcher.Invoke(action);
        }
    }
}
