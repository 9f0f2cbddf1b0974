/*
 * Public entry point for OAuth sign-in and token refresh against a given config. Login starts a
 * session that the caller then waits on, aborts or shuts down. LoginAsync instead waits up to the
 * timeout for the user agent to return the redirect, and can be cancelled.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Security.Cryptography;
using System.Threading.Tasks;
using CYLATRO.Wawi.Oauth.Module.Model.Login.Flows;
using Microsoft.Extensions.DependencyInjection;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login;

public interface IOauthLoginService
{
    IOauthLoginSession Login(CYLATRO.Framework.Core.OAuth.IOAuthConfig config, Action<string> loginFunc);

    /// <summary>
    /// Signs in through a user agent, which shows the login page and hands back the redirect.
    /// </summary>
    Task<CYLATRO.Framework.Core.OAuth.IOAuthAuthorization> LoginAsync(CYLATRO.Framework.Core.OAuth.IOAuthConfig config, CYLATRO.Framework.OAuth.IAuthorizationUserAgent userAgent, TimeSpan timeout, System.Threading.CancellationToken cancellationToken = default);

    Task<CYLATRO.Framework.Core.OAuth.IOAuthAuthorization> RefreshAsync(CYLATRO.Framework.Core.OAuth.IOAuthConfig config, CYLATRO.Framework.Core.OAuth.IOAuthAuthorization authorization);

    /// <summary>
    /// Blocking counterpart of RefreshAsync, and unlike IOauthFlow.RefreshSync it declares a
    /// non-null result.
    /// </summary>
    CYLATRO.Framework.Core.OAuth.IOAuthAuthorization RefreshSync(CYLATRO.Framework.Core.OAuth.IOAuthConfig config, CYLATRO.Framework.Core.OAuth.IOAuthAuthorization authorization);
}
