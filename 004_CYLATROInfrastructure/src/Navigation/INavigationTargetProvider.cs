/*
 * Declares lookup of navigation targets by name or request URI and a list of their names, plus
 * Initialize and Dispose from its base interface.
 */
using System;
using System.Collections.Generic;
using CYLATRO.Infrastructure.Shared;

namespace CYLATRO.Infrastructure.Navigation
{
    public interface INavigationTargetProvider : IInitializationRoot
    {
        #region Public

        IList<string> GetNavigationTargetNames();

        INavigationTarget GetNavigationTargetByUri(Uri requestUri);

        INavigationTarget GetNavigationTargetByName(string name);

        #endregion
    }
}
