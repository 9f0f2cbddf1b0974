/*
 * Exposes one EventHandler event, RequestClose, to signal subscribers that closing is requested.
 */
using System;

namespace CYLATRO.Infrastructure.Shared
{
    public interface IRequestClose
    {
        #region Events

        event EventHandler RequestClose;

        #endregion
    }
}
