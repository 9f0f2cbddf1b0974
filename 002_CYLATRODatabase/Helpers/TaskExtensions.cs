using System;
using System.Threading.Tasks;

namespace CYLATRO.Database
{
    internal static class TaskExtensions
    {
        /// <summary>
        /// Continues a task with <paramref name="continuation"/>; a fault of the task is handed to
        /// <paramref name="onError"/>, a cancellation to <paramref name="onCancel"/>, and both are rethrown.
        /// </summary>
        internal static async Task<TResult> WrapTask<T, TResult>(this Task<T> task, Func<T, TResult> continuation, Action<Exception> onError, Action onCancel)
        {
            T result;
            try
            {
                result = await task.ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                onCancel();
                throw;
            }
            catch (Exception error)
            {
                onError(error);
                throw;
            }

            return continuation(result);
        }
    }
}
