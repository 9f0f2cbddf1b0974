/*
 * Declares an explicit Initialize step for objects that are also disposable.
 */
using System;

namespace CYLATRO.Infrastructure.Shared
{
    public interface IInitializationRoot : IDisposable
    {
        #region Public

        void Initialize();

        #endregion
    }
}
