using System;
using System.Security.Cryptography;
using System.Threading.Tasks;
using CYLATRO.Framework.Core.OAuth;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login.Flows;

internal interface IOauthFlow
{
    OauthLoginSession CreateSession(IOAuthConfig config, Action<string> loginFunc);
    Task<IOAuthAuthorization>? Refresh(IOAuthConfig config, IOAuthAuthorization previousAuth);

    IOAuthAuthorization? RefreshSync(IOAuthConfig config, IOAuthAuthorization previousAuth);
}
