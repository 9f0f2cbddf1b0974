/*
 * Obtains client-credentials tokens for stored configurations. Each public method loads the config
 * by id from the repository and decrypts it. It then builds a form POST to the token endpoint with
 * basic authentication and space-joined scopes, and sends it through the HttpClient named
 * "OAuthMachineToMachineService". The synchronous and asynchronous paths mirror each other step
 * for step. A non-success response becomes an AuthorizationException carrying the status and the
 * body. A success response is deserialized into an authorization whose expiry is computed locally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Framework.Core.OAuth.Exceptions;
using CYLATRO.Wawi.Oauth.Module.Model.Config;
using CYLATRO.Wawi.Oauth.Module.Model.Config.Repo;
using CYLATRO.Wawi.Oauth.Module.Model.Login.Flows;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login;

internal sealed class OAuthMachineToMachineService : IOAuthMachineToMachineService
{
    private readonly WawiOauthConfigRepo _configRepo;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly ConfigCrypto _crypto = new();

    /// <summary>
    /// The injected configuration root is assigned to the repository here, so the shared repository
    /// instance is configured before any Load call.
    /// </summary>
    public OAuthMachineToMachineService(
        WawiOauthConfigRepo configRepo,
        IHttpClientFactory httpClientFactory,
        IConfigurationRoot configurationRoot)
    {
        _configRepo = configRepo;
        _httpClientFactory = httpClientFactory;
        _configRepo.Configuration = configurationRoot;
    }

    private IOAuthConfig Load(string id)
    {
        IOAuthConfig? config = _configRepo.GetById(id);
        if (config is null)
        {
            // An unknown id throws ArgumentException before any HTTP request is made. The message
            // text is German.
            throw new ArgumentException("OAuthConfig '" + id + "' nicht gefunden.");
        }

        return _crypto.Decrypt(config);
    }

    private async Task<IOAuthAuthorization> RequestAsync(IOAuthConfig config, CancellationToken ct)
    {
        // A new request message is built for each send, because HttpClient refuses to send the
        // same HttpRequestMessage twice.
        HttpRequestMessage message = BuildMessage(config);
        using HttpClient client = _httpClientFactory.CreateClient("OAuthMachineToMachineService");
        HttpResponseMessage result = await client.SendAsync(message, ct).ConfigureAwait(false);
        // The body is read before the status check so that it can be included in the error
        // message.
        string content = await result.Content.ReadAsStringAsync(ct).ConfigureAwait(false);
        if (!result.IsSuccessStatusCode)
        {
            // The status code is formatted as its enum name, so a 401 with body "{}" gives
            // "Unauthorized\n{}".
            string errorMessage =
                string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    "{0}\n{1}",
                    result.StatusCode,
                    content);
            throw new AuthorizationException("verification_fail", errorMessage);
        }

        TokenResult response = JsonConvert.DeserializeObject<TokenResult>(content)!;
        // The expiry is counted from the local UTC clock at the moment the response is received;
        // ExpiresIn 3600 received at 10:00 UTC gives 11:00 UTC.
        DateTime expiration = DateTime.UtcNow.AddSeconds(response.ExpiresIn);
        return new OauthAuthorization(expiration, response.AccessToken, response.RefreshToken, response.IdToken);
    }

    private IOAuthAuthorization Request(IOAuthConfig config)
    {
        HttpRequestMessage message = BuildMessage(config);
        using HttpClient client = _httpClientFactory.CreateClient("OAuthMachineToMachineService");
        // A blocking send; the body is then read through the content stream so that nothing on
        // this path awaits.
        HttpResponseMessage result = client.Send(message);
        string content;
        using (Stream stream = result.Content.ReadAsStream())
        using (StreamReader reader = new(stream))
        {
            content = reader.ReadToEnd();
        }

        if (!result.IsSuccessStatusCode)
        {
            string errorMessage =
                string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    "{0}\n{1}",
                    result.StatusCode,
                    content);
            throw new AuthorizationException("verification_fail", errorMessage);
        }

        TokenResult response = JsonConvert.DeserializeObject<TokenResult>(content)!;
        DateTime now = DateTime.UtcNow;
        DateTime expiration = now.AddSeconds(response.ExpiresIn);
        return new OauthAuthorization(expiration, response.AccessToken, response.RefreshToken, response.IdToken);
    }

    private HttpRequestMessage BuildMessage(IOAuthConfig config)
    {
        // Null Scopes send an empty scope value; scopes ["read", "write"] send "read write".
        HttpRequestMessage request = HttpMessage.ForTokenEndpoint(config);
        HttpMessage.AddBasicAuth(request, config.ClientId, config.ClientSecret);
        HttpMessage.AddFormParameters(request, new Dictionary<string, string>
        {
            ["grant_type"] = "client_credentials",
            ["scope"] = string.Join(" ", config.Scopes ?? Array.Empty<string>())
        });
        return request;
    }

    public IOAuthAuthorization GetAuthorization(string configId)
    {
        IOAuthConfig config = Load(configId);
        return Request(config);
    }

    public IOAuthAuthorization Refresh(string configId, IOAuthAuthorization previousAuth)
    {
        IOAuthConfig config = Load(configId);
        return Request(config);
    }

    /// <summary>
    /// Load runs before the task is returned, so an unknown id throws from this call itself rather
    /// than from the awaited task.
    /// </summary>
    public Task<IOAuthAuthorization> GetAuthorizationAsync(string configId, CancellationToken cancellationToken = default)
    {
        IOAuthConfig config = Load(configId);
        return RequestAsync(config, cancellationToken);
    }

    public Task<IOAuthAuthorization> RefreshAsync(
        string configId,
        IOAuthAuthorization previousAuth,
        CancellationToken cancellationToken = default)
    {
        // Like the other methods, this loads the config again by id and sends a new
        // client-credentials request.
        IOAuthConfig config = Load(configId);
        return RequestAsync(config, cancellationToken);
    }
}
