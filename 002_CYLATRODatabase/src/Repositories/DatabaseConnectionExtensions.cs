/*
 * Runs a callback inside a transaction begun on the given connection and commits only after the
 * callback returns normally. Both overloads default to ReadUncommitted isolation and dispose the
 * transaction on every path. The generic overload also passes the callback's result through to the
 * caller.
 */
using System.Data;

namespace CYLATRO.Database.Repositories
{
    public static class DatabaseConnectionExtensions
    {
        public static void ExecuteTransaction(this IDatabaseConnection connection, System.Action callback, IsolationLevel isolationLevel = IsolationLevel.ReadUncommitted)
        {
            using (var transaction = connection.BeginTransaction(isolationLevel))
            {
                // If the callback throws, Commit is never reached, and leaving the using block
                // disposes the transaction without committing.
                callback();
                transaction.Commit();
            }
        }

        /// <summary>
        /// Commits when the callback returns; if it throws, Dispose ends the transaction without
        /// committing.
        /// </summary>
        public static TResult ExecuteTransaction<TResult>(this IDatabaseConnection connection, System.Func<TResult> callback, IsolationLevel isolationLevel = IsolationLevel.ReadUncommitted)
        {
            var transaction = connection.BeginTransaction(isolationLevel);
            try
            {
               var result = callback();
               transaction.Commit();
               return result;
            }
            finally
            {
                transaction.Dispose();
            }
        }
    }
}
