/*
 * Declares registration of a navigation target given as a Type.
 */
using System;

namespace CYLATRO.Infrastructure.Navigation
{
    public interface INavigationTargetRegistry
    {
        #region Public

        void Register(Type navigationTarget);

        #endregion
    }
}
