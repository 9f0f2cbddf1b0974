/*
 * A disposable result that can advance from one result set to the next and read the current one,
 * either lazily as typed objects or as a scalar.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace CYLATRO.Database
{
    public interface IDatabaseResult: IDisposable
    {
        bool IsDisposed { get; }
        bool MoveToNextResultSet();
        /// <summary>
        /// The new() constraint means T must have a parameterless constructor;
        /// missingPropertiesAction defaults to Ignore, and the other parameters default as in the
        /// scalar methods.
        /// </summary>
        IEnumerable<T> QueryLazy<T>(MissingPropertiesAction missingPropertiesAction = MissingPropertiesAction.Ignore, CancellationToken cancellationToken = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default) where T : new();
        T QueryScalar<T>(CancellationToken cancellationToken = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default);
        /// <summary>
        /// The int-typed counterpart of QueryScalar, with the same defaults.
        /// </summary>
        int QueryScalarInt(CancellationToken cancellationToken = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default);
    }
}
