/*
 * Declares a close step and a confirmation step that reports its decision through a callback.
 */
using System;

namespace CYLATRO.Infrastructure.Shared
{
    public interface ICloseAware
    {
        #region Public

        void ConfirmClosing(object callSource, Action<bool> continuationCall);

        void Close();

        #endregion
    }
}
