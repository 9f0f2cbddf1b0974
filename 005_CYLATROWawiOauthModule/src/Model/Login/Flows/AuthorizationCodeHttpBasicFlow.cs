/*
 * Authorization code flow variant that sends the client id and secret in an HTTP Basic header on
 * token requests instead of form fields, and sends no access_type in the login URL.
 * UpsAuthorizationCodeHttpBasicFlow derives from it.
 */
using System.Net.Http;
using CYLATRO.Framework.Core.OAuth;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login.Flows;

/// <summary>
/// OAuth 2.0 - Authorization Code Http Basic Grant Flow
/// </summary>
internal class AuthorizationCodeHttpBasicFlow : AuthorizationCodeGrantFlowBase
{
    public AuthorizationCodeHttpBasicFlow(IHttpClientFactory httpClientFactory) : base(httpClientFactory)
    {
    }

    /// <summary>
    /// Same parameters as the form-secret flow minus access_type, with scopes space-joined.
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

    protected override HttpRequestMessage BuildVerificationMessage(IOAuthConfig config, string code)
    {
        var message = HttpMessage.ForTokenEndpoint(config);
        message.AddFormParameters(new Dictionary<string, string?>
        {
            { "grant_type", "authorization_code" },
            { "redirect_uri", config.CallbackUrl?.ToString() },
            { "code", code }
        });
        // Here the secret travels only in the Basic header, so the code form has no client_id or
        // client_secret.
        message.AddBasicAuth(config.ClientId, config.ClientSecret);
        return message;
    }

    protected override HttpRequestMessage BuildRefreshMessage(IOAuthConfig config, string refreshToken)
    {
        var message = HttpMessage.ForTokenEndpoint(config);
        message.AddFormParameters(new Dictionary<string, string?>
        {
            { "grant_type", "refresh_token" },
            { "client_id", config.ClientId },
            { "refresh_token", refreshToken }
        });
        // Unlike the code exchange, refresh also repeats client_id in the form next to the Basic
        // header.
        message.AddBasicAuth(config.ClientId, config.ClientSecret);
        return message;
    }
}
