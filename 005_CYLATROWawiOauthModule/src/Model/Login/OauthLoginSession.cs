/*
 * Ties one callback server to one random state value. StartLogin starts listening and then passes
 * the login URL built from that state to the caller's action. WaitForResult waits for the redirect
 * and exchanges its code through the supplied verifier. StartLogin must run before WaitForResult,
 * and Abort or Shutdown end the listener.
 */
using System;
using System.Threading.Tasks;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Wawi.Oauth.Module.Model.Login.Listener;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login;

internal class OauthLoginSession : IOauthLoginSession
{
    private readonly Action<string> _loginFunc;
    private readonly Func<string, string> _createLoginUrlFunc;
    private readonly Func<string, Task<IOAuthAuthorization>> _verifyCodeFunc;
    private readonly CallbackServer _callbackServer;
    private readonly string _state;

    internal OauthLoginSession(Uri callbackUrl,
        Func<string, string> createLoginUrlFunc,
        Action<string> loginFunc,
        Func<string, Task<IOAuthAuthorization>> verifyCodeFunc)
    {
        _callbackServer = new(callbackUrl);
        _createLoginUrlFunc = createLoginUrlFunc;
        _loginFunc = loginFunc;
        _verifyCodeFunc = verifyCodeFunc;
        _state = Guid.NewGuid().ToString("N");
    }

    internal virtual void StartLogin()
    {
        _callbackServer.Start();
        // The server is started before the URL is handed out, so a redirect cannot arrive before
        // the listener is ready.
        _loginFunc(_createLoginUrlFunc(_state));
    }

    public virtual async Task<IOAuthAuthorization> WaitForResult(TimeSpan timeout, bool forwardToResultPage)
    {
        // A null code from the server is passed to the verifier unchanged.
        string result = await _callbackServer.GetCode(_state, timeout, forwardToResultPage);
        return await _verifyCodeFunc(result);
    }

    public virtual void Abort()
    {
        _callbackServer.Abort();
    }

    public virtual void Shutdown()
    {
        _callbackServer.Shutdown();
    }
}
