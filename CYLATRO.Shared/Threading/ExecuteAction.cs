namespace CYLATRO.Shared.Threading
{
    public static class ExecuteAction
    {
        /// <summary>
        /// Runs the action on the UI thread through the current platform provider; without one
        /// (no UI, e.g. tests) it runs on the calling thread.
        /// </summary>
        public static void OnUIThread(Action action)
        {
            if (action is null)
                throw new ArgumentNullException(nameof(action));

            var provider = Platform.CurrentPlatformProvider;
            if (provider is null)
                action();
            else
                provider.OnUIThread(action);
        }
    }
}
