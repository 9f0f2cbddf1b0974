using System.Net.Http;
using CYLATRO.Framework.Core.OAuth;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login.Flows;

/// <summary>
/// The verifier is created once per instance, so the same instance must build both the login URL
/// and the code exchange for PKCE to match.
/// </summary>
internal class HybridFlow : AuthorizationCodeGrantFlowBase
{
    private readonly string CodeVerifier = FlowExtensions.RandomDataBase64URL(32);

    public HybridFlow(IHttpClientFactory httpClientFactory) : base(httpClientFactory)
    {
    }

    /// <summary>
    /// The challenge is the base64url form of the SHA-256 of the verifier, matching method S256. A
    /// new nonce is drawn on every call. Only the code comes back in the query the loopback listener
    /// reads (an id_token may not travel there); the id_token comes with the code exchange.
    /// </summary>
    protected override IDictionary<string, string> GetLoginParameters(IOAuthConfig config, string? state)
    {
        var codeChallenge = string.Empty;
        var codeChallengeStr = CodeVerifier.Sha256();
        codeChallenge = FlowExtensions.Base64UrlencodeNoPadding(codeChallengeStr);

        return new Dictionary<string, string>
        {
            { "response_type", "code" },
            { "client_id", config.ClientId },
            { "redirect_uri", config.CallbackUrl?.ToString() },
            { "scope", string.Join(" ", config.Scopes) },
            { "state", state },
            { "nonce", FlowExtensions.RandomDataBase64URL(32) },
            { "code_challenge", codeChallenge },
            { "code_challenge_method", "S256" },
            { "response_mode", "query" },
            { "enableWindowsSso", "true" }
        };
    }

    protected override HttpRequestMessage BuildVerificationMessage(IOAuthConfig config, string code)
    {
        var message = HttpMessage.ForTokenEndpoint(config);
        message.AddFormParameters(new Dictionary<string, string?>
        {
            { "grant_type", "authorization_code" },
            { "code", code },
            { "redirect_uri", config.CallbackUrl?.ToString() },
            { "code_verifier", CodeVerifier }
        });
        message.AddBasicAuth(config.ClientId, config.ClientSecret);
        return message;
    }

    /// <summary>
    /// The refresh form sends no client_id; the client is identified only by the Basic header.
    /// </summary>
    protected override HttpRequestMessage BuildRefreshMessage(IOAuthConfig config, string refreshToken)
    {
        var message = HttpMessage.ForTokenEndpoint(config);
        message.AddFormParameters(new Dictionary<string, string?>
        {
            { "grant_type", "refresh_token" },
            { "refresh_token", refreshToken }
        });
        message.AddBasicAuth(config.ClientId, config.ClientSecret);
        return message;
    }
}
