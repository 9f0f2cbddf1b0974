/*
 * Authorization code flow variant that sends the client id and secret as form fields to the token
 * endpoint instead of a Basic header, and adds access_type and prompt to the login URL.
 */
using System.Net.Http;
using CYLATRO.Framework.Core.OAuth;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login.Flows;

/// <summary>
/// OAuth 2.0 Authorization Code Grant Flow
/// </summary>
internal class AuthorizationCodeGrantFlow : AuthorizationCodeGrantFlowBase
{
    public AuthorizationCodeGrantFlow(IHttpClientFactory httpClientFactory) : base(httpClientFactory)
    {
    }

    /// <summary>
    /// Scopes are space-joined, e.g. [read, write] becomes "read write". A null state is sent as an
    /// empty value by GenerateLoginUrl.
    /// </summary>
    protected override IDictionary<string, string> GetLoginParameters(IOAuthConfig config, string? state)
    {
        return new Dictionary<string, string>
        {
            { "response_type", "code" },
            { "client_id", config.ClientId },
            { "redirect_uri", config.CallbackUrl?.ToString() },
            { "scope", string.Join(" ", config.Scopes) },
            { "state", state },
            { "access_type", "offline" },
            { "prompt", "login" }
        };
    }

    protected override HttpRequestMessage BuildVerificationMessage(IOAuthConfig config, string code)
    {
        // The secret goes in the form body, so the config must be decrypted, which CreateSession
        // and Refresh enforce.
        var message = HttpMessage.ForTokenEndpoint(config);
        message.AddFormParameters(new Dictionary<string, string?>
        {
            { "grant_type", "authorization_code" },
            { "code", code },
            { "client_id", config.ClientId },
            { "client_secret", config.ClientSecret },
            { "redirect_uri", config.CallbackUrl?.ToString() }
        });
        return message;
    }

    protected override HttpRequestMessage BuildRefreshMessage(IOAuthConfig config, string refreshToken)
    {
        // Refresh omits redirect_uri and sends the stored refresh token with the same client
        // credentials.
        var message = HttpMessage.ForTokenEndpoint(config);
        message.AddFormParameters(new Dictionary<string, string?>
        {
            { "grant_type", "refresh_token" },
            { "client_id", config.ClientId },
            { "client_secret", config.ClientSecret },
            { "refresh_token", refreshToken }
        });
        return message;
    }
}
