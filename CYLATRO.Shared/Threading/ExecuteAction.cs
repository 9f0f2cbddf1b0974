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

        /// <summary>
        /// Runs the action on the UI thread; the task is complete when it has run.
        /// </summary>
        public static Task OnUIThreadAsync(Action action)
        {
            OnUIThread(action);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Starts the asynchronous work on the UI thread and returns its task.
        /// </summary>
        public static Task OnUIThreadAsync(Func<Task> asyncAction)
        {
            if (asyncAction is null)
                throw new ArgumentNullException(nameof(asyncAction));

            Task task = null;
            OnUIThread(() => task = asyncAction());
            return task ?? Task.CompletedTask;
        }

        /// <summary>
        /// Computes the value on the UI thread.
        /// </summary>
        public static Task<T> OnUIThreadAsync<T>(Func<T> function)
        {
            if (function is null)
                throw new ArgumentNullException(nameof(function));

            var result = default(T);
            OnUIThread(() => result = function());
            return Task.FromResult(result);
        }

        /// <summary>
        /// Queues the action for the UI thread without waiting for it; without a platform
        /// provider it runs at once on the calling thread.
        /// </summary>
        public static void BeginOnUIThread(Action action)
        {
            if (action is null)
                throw new ArgumentNullException(nameof(action));

            if (Platform.CurrentPlatformProvider is null)
                action();
            else
                ThreadPool.QueueUserWorkItem(_ => OnUIThread(action));
        }
    }
}
