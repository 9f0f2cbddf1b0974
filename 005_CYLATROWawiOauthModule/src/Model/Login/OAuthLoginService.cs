using System;
using System.Threading.Tasks;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Wawi.Oauth.Module.Model.Config;
using CYLATRO.Wawi.Oauth.Module.Model.Login.Flows;
using Microsoft.Extensions.DependencyInjection;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login;

/// <summary>
/// Picks the flow implementation from the configuration's flow type and runs the login or refresh
/// through it.
/// </summary>
internal class OAuthLoginService : IOauthLoginService
{
    private readonly IServiceProvider _serviceProvider;
    private readonly ConfigCrypto _crypto = new();

    public OAuthLoginService(IServiceProvider serviceProvider)
    {
        ArgumentNullException.ThrowIfNull(serviceProvider, nameof(serviceProvider));
        _serviceProvider = serviceProvider;
    }

    private IOauthFlow GetFlowFromType(OAuthFlow flowType)
    {
        // A new flow instance is created on each call, with constructor dependencies resolved from
        // the service provider.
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
        // The stored configuration holds encrypted values; it is decrypted before the flow sees
        // it.
        config = _crypto.Decrypt(config);
        OauthLoginSession session = GetFlowFromType(config.Flow)
            .CreateSession(config, loginFunc);
        // The callback listener starts before the session is returned, so the caller can wait for
        // the result right away.
        session.StartLogin();
        return session;
    }

    public Task<IOAuthAuthorization> RefreshAsync(IOAuthConfig config, IOAuthAuthorization authorization)
    {
        config = _crypto.Decrypt(config);
        return GetFlowFromType(config.Flow)
            .Refresh(config, authorization);
    }

    public IOAuthAuthorization RefreshSync(IOAuthConfig config, IOAuthAuthorization authorization)
    {
        config = _crypto.Decrypt(config);
        return GetFlowFromType(config.Flow)
            .RefreshSync(config, authorization);
    }
}
