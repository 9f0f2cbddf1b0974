/*
 * A running login that can be awaited with a timeout, aborted, or shut down.
 */
using System;
using System.Threading.Tasks;
using CYLATRO.Framework.Core.OAuth;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login;

public interface IOauthLoginSession
{
    Task<IOAuthAuthorization> WaitForResult(TimeSpan timeout, bool forwardToResultPage);

    void Abort();

    void Shutdown();
}
