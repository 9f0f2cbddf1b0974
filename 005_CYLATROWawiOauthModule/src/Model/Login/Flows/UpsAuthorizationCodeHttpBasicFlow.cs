/*
 * UPS flavour of the Basic-header code flow. Login and code exchange match the base class, while
 * refresh posts to a URI derived from the token endpoint by text replacement.
 */
using System.Net.Http;
using CYLATRO.Framework.Core.OAuth;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login.Flows;

/// <summary>
/// OAuth 2.0 - Hotfix for UpsAuthorizationCodeGrant, which uses different endpoints based on client credential. (DE: login.ups.com / US: wwwcie.ups.com)
/// </summary>
internal class UpsAuthorizationCodeHttpBasicFlow : AuthorizationCodeHttpBasicFlow
{
    public UpsAuthorizationCodeHttpBasicFlow(IHttpClientFactory httpClientFactory) : base(httpClientFactory)
    {
    }

    /// <summary>
    /// Same parameters as the base class, repeated here.
    /// </summary>
    protected override IDictionary<string, string> GetLoginParameters(IOAuthConfig config, string state)
    {
        return new Dictionary<string, string>
        {
            { "response_type", "code" },
            { "client_id", config.ClientId },
            { "redirect_uri", config.CallbackUrl?.ToString() },
            { "scope", string.Join(" ", config.Scopes) },
            { "state", state },
            { "prompt", "login" }
        };
    }

    /// <summary>
    /// Identical to the inherited exchange: Basic header plus grant type, redirect and code.
    /// </summary>
    protected override HttpRequestMessage BuildVerificationMessage(IOAuthConfig config, string code)
    {
        var message = HttpMessage.ForTokenEndpoint(config);
        message.AddFormParameters(new Dictionary<string, string?>
        {
            { "grant_type", "authorization_code" },
            { "redirect_uri", config.CallbackUrl?.ToString() },
            { "code", code }
        });
        message.AddBasicAuth(config.ClientId, config.ClientSecret);
        return message;
    }

    protected override HttpRequestMessage BuildRefreshMessage(IOAuthConfig config, string refreshToken)
    {
        var message = HttpMessage.ForTokenEndpoint(config);

        // Hotfix to catch endpoint change
        var endpoint = message.RequestUri!.AbsoluteUri.Replace("token", "refresh");

        message.AddFormParameters(new Dictionary<string, string?>
        {
            { "grant_type", "refresh_token" },
            { "client_id", config.ClientId },
            { "refresh_token", refreshToken }
        });

        // Credentials go in the Basic header, while client_id is also repeated in the refresh
        // form.
        message.AddBasicAuth(config.ClientId, config.ClientSecret);
        message.RequestUri = new Uri(endpoint);
        return message;
    }
}
