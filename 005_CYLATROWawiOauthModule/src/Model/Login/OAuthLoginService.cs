/*
 * Decrypts each incoming config, picks a flow implementation from config.Flow and hands the work
 * to it. Login starts a callback-server session and gives the login URL to a caller-supplied
 * action. LoginAsync instead drives an external user agent and checks the redirect itself. The
 * refresh methods delegate directly to the flow. Every public call creates its own flow instance
 * through ActivatorUtilities, so flows get their constructor dependencies from the service
 * provider and share no instance between calls.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using System.Web;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Framework.Core.OAuth.Exceptions;
using CYLATRO.Framework.OAuth;
using CYLATRO.Wawi.Oauth.Module.Model.Config;
using CYLATRO.Wawi.Oauth.Module.Model.Login.Flows;
using Microsoft.Extensions.DependencyInjection;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login;

internal class OAuthLoginService : IOauthLoginService
{
    private readonly IServiceProvider _serviceProvider;
    private readonly ConfigCrypto _crypto = new();

    public OAuthLoginService(IServiceProvider serviceProvider)
    {
        ArgumentNullException.ThrowIfNull(serviceProvider, nameof(serviceProvider));
        _serviceProvider = serviceProvider;
    }

    /// <summary>
    /// ActivatorUtilities fills constructor parameters from the provider. Any flow value not listed
    /// here throws NotSupportedException.
    /// </summary>
    private IOauthFlow GetFlowFromType(OAuthFlow flowType)
    {
        return flowType switch
        {
            OAuthFlow.AuthCodeFlow => ActivatorUtilities.CreateInstance<AuthorizationCodeGrantFlow>(
                _serviceProvider),
            OAuthFlow.AuthCodeFlowHttpBasic => ActivatorUtilities.CreateInstance<AuthorizationCodeHttpBasicFlow>(
                _serviceProvider),
            OAuthFlow.HybridFlow => ActivatorUtilities.CreateInstance<HybridFlow>(_serviceProvider),
            OAuthFlow.UpsAuthCodeFlowHttpBasic => ActivatorUtilities.CreateInstance<
                UpsAuthorizationCodeHttpBasicFlow>(_serviceProvider),
            _ => throw new NotSupportedException()
        };
    }

    public IOauthLoginSession Login(IOAuthConfig config, Action<string> loginFunc)
    {
        // The decrypted copy replaces the parameter, so the flow and the session only ever see the
        // decrypted config.
        config = _crypto.Decrypt(config);
        OauthLoginSession session = GetFlowFromType(config.Flow)
            .CreateSession(config, loginFunc);
        // The session is returned already started: its callback server is listening and loginFunc
        // has received the URL. The caller then calls WaitForResult on it.
        session.StartLogin();
        return session;
    }

    /// <summary>
    /// The user agent opens the login URL and waits for the redirect; the redirect is then checked
    /// as the callback server checks it (error first, then state) and its code exchanged by the same
    /// flow instance that built the URL.
    /// </summary>
    public async Task<IOAuthAuthorization> LoginAsync(IOAuthConfig config, IAuthorizationUserAgent userAgent, TimeSpan timeout, CancellationToken cancellationToken = default)
    {
        config = _crypto.Decrypt(config);
        IOauthFlow flow = GetFlowFromType(config.Flow);
        // The "N" format gives 32 hex digits without hyphens. This value belongs to this call
        // alone and is compared against the redirect below.
        string state = Guid.NewGuid().ToString("N");
        AuthorizationUserAgentResult result = await userAgent.InvokeAsync(new AuthorizationUserAgentRequest
        {
            StartUrl = new Uri(flow.GenerateLoginUrl(config, state)),
            ExpectedRedirectUri = config.CallbackUrl,
            Timeout = timeout,
            ServiceName = config.ServiceName
        }, cancellationToken).ConfigureAwait(false);

        switch (result.ResultType)
        {
            case AuthorizationUserAgentResultType.Success:
                // On Success the response URI is assumed to be present. The indexer returns null
                // for an absent key and comma-joins repeated values.
                var query = HttpUtility.ParseQueryString(result.ResponseUri!.Query);
                if (query["error"] != null)
                {
                    throw new AuthorizationException(Exceptions.ErrorCodes.GenericLoginError, $"{query["error"]}:\n{query["message"]}\n{query["hint"]}");
                }

                if (query["state"] != state)
                {
                    throw new AuthorizationException(Exceptions.ErrorCodes.StateMismatch, "Returned state does not match");
                }

                // The code is passed as read, which includes null when the redirect had none. It
                // goes to the same flow instance that generated the URL.
                return await flow.GetAuthorizationFromCodeAsync(config, query["code"]).ConfigureAwait(false);
            // A timeout becomes TimeoutException, and every other result type becomes
            // LoginAbortedException.
            case AuthorizationUserAgentResultType.Timeout:
                throw new TimeoutException();
            default:
                throw new LoginAbortedException();
        }
    }

    public Task<IOAuthAuthorization> RefreshAsync(IOAuthConfig config, IOAuthAuthorization authorization)
    {
        config = _crypto.Decrypt(config);
        return GetFlowFromType(config.Flow)
            .Refresh(config, authorization);
    }

    public IOAuthAuthorization RefreshSync(IOAuthConfig config, IOAuthAuthorization authorization)
    {
        // Synchronous counterpart of RefreshAsync: it decrypts the same way and picks the flow the
        // same way.
        config = _crypto.Decrypt(config);
        return GetFlowFromType(config.Flow)
            .RefreshSync(config, authorization);
    }
}
