/*
 * Declares the same name, URI and name-list lookups for navigation targets as the provider, as a
 * disposable service.
 */
using System;
using System.Collections.Generic;

namespace CYLATRO.Infrastructure.Navigation
{
    public interface INavigationTargetService : IDisposable
    {
        #region Public

        INavigationTarget GetNavigationTargetByName(string name);

        INavigationTarget GetNavigationTargetByUri(Uri requestUri);

        IList<string> GetNavigationTargetNames();

        #endregion
    }
}
