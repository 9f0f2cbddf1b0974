namespace CYLATRO.Shared.Threading
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Waits for the task off the caller's synchronization context (no deadlock on a UI thread)
        /// and hands back its result; a failure is rethrown as the task's own exception.
        /// </summary>
        public static T RunSync<T>(this Task<T> task)
        {
            if (task == null) throw new ArgumentNullException(nameof(task));

            return Task.Run(() => task).GetAwaiter().GetResult();
        }
    }
}
