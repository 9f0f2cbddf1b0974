/*
 * Runs the shared parts of the OAuth authorization code grant: building the login URL, exchanging
 * the returned code for tokens, and refreshing them. Subclasses supply the login parameters and
 * the token and refresh requests. CreateSession wires GenerateLoginUrl and the code exchange into
 * an OauthLoginSession. Refresh and RefreshSync send the refresh request asynchronously or
 * blocking, and both use ProcessResult for parsing and error mapping. CreateSession, Refresh and
 * RefreshSync reject configs still marked encrypted.
 */
using System.Globalization;
using System.Net;
using System.Net.Http;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Framework.Core.OAuth.Exceptions;
using CYLATRO.Shared.Threading;
using Newtonsoft.Json;
using static CYLATRO.Wawi.Oauth.Module.Model.Common.Argument;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login.Flows;

/// <summary>
/// Base class which encapsulates core Authorization Code Grant flow
/// </summary>
internal abstract class AuthorizationCodeGrantFlowBase : IOauthFlow
{
    /// <summary>
    /// Substring looked for in the error hint to tell a revoked refresh token from an invalid one.
    /// </summary>
    private const string ExceptionHintRevokedToken = "revoked";
    private readonly IHttpClientFactory _httpClientFactory;

    public AuthorizationCodeGrantFlowBase(IHttpClientFactory httpClientFactory)
    {
        ArgumentNullException.ThrowIfNull(httpClientFactory);

        _httpClientFactory = httpClientFactory;
    }

    public string GenerateLoginUrl(IOAuthConfig config, string? state)
    {
        var pairs = GetLoginParameters(config, state).Select(x =>
            x.Key + "=" + WebUtility.UrlEncode(x.Value));
        var parameters = string.Join("&", pairs);
        var url = $"{config.AuthorizeEndpoint}?{parameters}";
        return url;
    }

    public async Task<IOAuthAuthorization> GetAuthorizationFromCodeAsync(IOAuthConfig config, string code)
    {
        var uriMessage = BuildVerificationMessage(config, code);
        // The named client uses the runtime type name, so each flow class gets its own factory
        // configuration.
        var client = _httpClientFactory.CreateClient(GetType().Name);
        var result = await client.SendAsync(uriMessage);
        var body = await result.Content.ReadAsStringAsync();
        if (!result.IsSuccessStatusCode)
        {
            var msg = string.Format(CultureInfo.InvariantCulture, "{0}\n{1}", result.StatusCode, body);
            // The message carries the HTTP status and the raw body, e.g. "BadRequest\n{...}".
            throw new AuthorizationException("verification_fail", msg);
        }

        var parsedResult = JsonConvert.DeserializeObject<TokenResult>(body);
        // Expiry is absolute UTC: expires_in 3600 at 12:00 gives 13:00. The refresh token stays
        // null if the response has none.
        return new OauthAuthorization(DateTime.UtcNow.AddSeconds(parsedResult.ExpiresIn), parsedResult.AccessToken,
            parsedResult.RefreshToken, parsedResult.IdToken);
    }

    /// <summary>
    ///     Gets the query parameters of the login URL
    /// </summary>
    /// <param name="config"></param>
    /// <param name="state">may be null</param>
    /// <returns></returns>
    protected abstract IDictionary<string, string> GetLoginParameters(IOAuthConfig config, string? state);

    protected abstract HttpRequestMessage BuildVerificationMessage(IOAuthConfig config, string code);

    protected abstract HttpRequestMessage BuildRefreshMessage(IOAuthConfig config, string refreshToken);

    /// <summary>
    /// Async refresh path used by Refresh.
    /// </summary>
    private async Task<IOAuthAuthorization> RefreshAsync(IOAuthConfig config, string refreshToken)
    {
        var message = BuildRefreshMessage(config, refreshToken);
        var client = _httpClientFactory.CreateClient(GetType().Name);
        var result = await client.SendAsync(message);
        var body = await result.Content.ReadAsStringAsync();
        return ProcessResult(result, body, refreshToken);
    }

    /// <summary>
    /// Only "invalid_request" errors are split into revoked and invalid refresh tokens, depending
    /// on whether the hint contains "revoked" (no hint: invalid). Every other failure becomes a
    /// generic refresh_fail.
    /// </summary>
    private static IOAuthAuthorization ProcessResult(HttpResponseMessage result, string body, string refreshToken)
    {
        if (!result.IsSuccessStatusCode)
        {
            var msg = string.Format(CultureInfo.InvariantCulture, "{0}\n{1}", result.StatusCode, body);
            var errorResult = OauthErrorParser.Parse(body);
            if (errorResult?.ErrorCode == "invalid_request")
            {
                if (errorResult.Hint?.Contains(ExceptionHintRevokedToken) == true)
                    throw new RefreshTokenRevokedException(msg);

                throw new InvalidRefreshTokenException(msg);
            }

            throw new AuthorizationException("refresh_fail", msg);
        }

        var parsedResult = JsonConvert.DeserializeObject<TokenResult>(body);
        // When a response omits the refresh token, the previous token is kept for the next
        // refresh.
        return new OauthAuthorization(DateTime.UtcNow.AddSeconds(parsedResult.ExpiresIn), parsedResult.AccessToken,
            parsedResult.RefreshToken ?? refreshToken, parsedResult.IdToken);
    }

    /// <summary>
    /// Blocking counterpart of RefreshAsync, used by RefreshSync; HttpClient.Send waits for the
    /// response and RunSync blocks while the body is read.
    /// </summary>
    private IOAuthAuthorization Refresh(IOAuthConfig config, string refreshToken)
    {
        var message = BuildRefreshMessage(config, refreshToken);
        var client = _httpClientFactory.CreateClient(GetType().Name);
        var result = client.Send(message);
        var body = result.Content.ReadAsStringAsync().RunSync();

        return ProcessResult(result, body, refreshToken);
    }

    public OauthLoginSession CreateSession(IOAuthConfig config, Action<string> loginFunc)
    {
        // The login session later exchanges the code using the client secret, so a still-encrypted
        // config is refused up front.
        if (config.IsEncrypted)
            throw new InvalidOperationException($"Config is encrypted");

        return new OauthLoginSession(
            config.CallbackUrl,
            state => GenerateLoginUrl(config, state),
            loginFunc,
            code => GetAuthorizationFromCodeAsync(config, code)
        );
    }

    public Task<IOAuthAuthorization> Refresh(IOAuthConfig config, IOAuthAuthorization previousAuth)
    {
        if (config.IsEncrypted)
            throw new InvalidOperationException("Config is encrypted");

        // Only the refresh token of the previous authorization is used; its expiry is not checked.
        return RefreshAsync(config, previousAuth.RefreshToken);
    }

    public IOAuthAuthorization RefreshSync(IOAuthConfig config, IOAuthAuthorization previousAuth)
    {
        if (config.IsEncrypted)
            throw new InvalidOperationException("Config is encrypted");

        return Refresh(config, previousAuth.RefreshToken);
    }
}
