/*
 * Describes one OAuth flow: build a login URL or session, exchange an authorization code for
 * tokens, and refresh an authorization either asynchronously or blocking, where both refresh
 * results may be null.
 */
using System;
using System.Security.Cryptography;
using System.Threading.Tasks;
using CYLATRO.Framework.Core.OAuth;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login.Flows;

internal interface IOauthFlow
{
    OauthLoginSession CreateSession(IOAuthConfig config, Action<string> loginFunc);

    string GenerateLoginUrl(IOAuthConfig config, string? state);

    Task<IOAuthAuthorization> GetAuthorizationFromCodeAsync(IOAuthConfig config, string code);
    Task<IOAuthAuthorization>? Refresh(IOAuthConfig config, IOAuthAuthorization previousAuth);

    IOAuthAuthorization? RefreshSync(IOAuthConfig config, IOAuthAuthorization previousAuth);
}
