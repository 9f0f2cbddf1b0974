/*
 * Turns a Task<T> into a Task<TResult> through a continuation. The continuation runs one cleanup
 * callback matching how the source task ended, then completes the returned task the same way:
 * canceled, faulted with the source's exception, or with the success callback's mapped result. An
 * optional disposable is released at the end of the continuation in every case.
 */
using System;
using System.Threading.Tasks;

namespace CYLATRO.Database
{
    internal static class TaskWrapper
    {
        /// <summary>
        /// Every callback is optional. Without successCleanupCode, the result is default(TResult);
        /// for example, a Task&lt;int&gt; mapped to a string completes with null.
        /// </summary>
        public static Task<TResult> WrapTask<T, TResult>(Task<T> task, Func<T, TResult> successCleanupCode, Action<Exception> errorCleanupCode, Action cancellationCleanupCode, IDisposable item = null)
        {
            var tcs = new TaskCompletionSource<TResult>();

            task.ContinueWith(t =>
            {
                try
                {
                    if (t.IsCanceled)
                    {
                        cancellationCleanupCode?.Invoke();
                        tcs.SetCanceled();
                    }
                    else if (t.IsFaulted)
                    {
                        // t.Exception is the AggregateException of the source, and it is passed
                        // whole to the returned task.
                        var exc = t.Exception ?? new Exception("Unknown exception");

                        errorCleanupCode?.Invoke(exc);
                        tcs.SetException(exc);
                    }
                    else
                    {
                        tcs.SetResult(successCleanupCode != null ? successCleanupCode(t.Result) : default);
                    }
                }
                catch (Exception e)
                {
                    // A cleanup callback threw: the result fails with its exception instead of never
                    // completing.
                    tcs.TrySetException(e);
                }

                // Runs after the returned task is completed on every path, including when a
                // callback threw, because the catch above swallows that exception.
                item?.Dispose();
            });

            return tcs.Task;
        }
    }
}
