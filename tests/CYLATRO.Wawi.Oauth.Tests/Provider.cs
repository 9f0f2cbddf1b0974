/*
 * Builds one OAuth configuration for the login tests. A tOauthConfig row with the encrypted client
 * secret is registered in FakeDb under the repository's exact query text. In-memory settings point
 * the endpoints at the local provider and the callback at a free loopback port. Config reads the
 * row back through WawiOauthConfigRepo, and LoginService gets a service provider with HttpClient
 * registered. The static helpers call the provider directly, for example to issue or revoke
 * tokens.
 */
using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Text.Json;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Wawi.Oauth.Module.Model.Common.Crypto;
using CYLATRO.Wawi.Oauth.Module.Model.Config.Repo;
using CYLATRO.Wawi.Oauth.Module.Model.Login;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace CYLATRO.Wawi.Oauth.Tests;

/// <summary>
/// One configuration stored as the program stores it (row in dbo.tOauthConfig, secret encrypted),
/// whose endpoints the OAuth:{id}:… settings point at the local provider that .ci/setup.d/20-oauth.sh
/// starts, with a free loopback port as callback.
/// </summary>
internal sealed class Provider
{
    public const string ClientId = "wawi-client";
    public const string ClientSecret = "geheim";

    /// <summary>
    /// The environment variable, when set, overrides the default local address.
    /// </summary>
    public static readonly Uri BaseUrl = new(Environment.GetEnvironmentVariable("CYLATRO_TEST_OAUTH_URL") ?? "http://127.0.0.1:10480/");

    /// <summary>
    /// A single client is shared by all helpers and browser calls.
    /// </summary>
    private static readonly HttpClient Http = new();

    public Provider(OAuthFlow flow, string id = "mock")
    {
        Id = id;
        var row = FakeDb.Table(("cId", typeof(string)), ("cName", typeof(string)), ("nFlow", typeof(int)),
            ("cAuthorize", typeof(string)), ("cToken", typeof(string)), ("cClientId", typeof(string)),
            ("cClientCallback", typeof(string)), ("cClientSecret", typeof(string)), ("cScopes", typeof(string)));
        // The flow is stored as its integer value and the scopes as one comma-separated string.
        row.Rows.Add(id, "Mock-Provider", (int)flow, "https://login.invalid/authorize", "https://login.invalid/token",
            ClientId, "http://login.invalid/callback", new TextCrypto().Encrypt(ClientSecret), "openid, email");
        // FakeDb matches by exact text, so this key must equal the repository's query string.
        Db.Results["SELECT * FROM dbo.tOauthConfig WHERE cId = @id"] = row;

        // The port is picked before the settings are built, so the callback setting and
        // CallbackUrl agree.
        CallbackUrl = new Uri($"http://127.0.0.1:{FreePort()}/callback/");
        Configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            [$"OAuth:{id}:AuthorizeEndpoint"] = new Uri(BaseUrl, "authorize").ToString(),
            [$"OAuth:{id}:TokenEndpoint"] = new Uri(BaseUrl, "token").ToString(),
            [$"OAuth:{id}:CallbackUrl"] = CallbackUrl.ToString(),
        }).Build();
        // The repository gets the settings that name the endpoints and callback for this id.
        ConfigRepo = new WawiOauthConfigRepo(Db) { Configuration = Configuration };
        LoginService = new OAuthLoginService(Services);
    }

    public string Id { get; }

    public Uri CallbackUrl { get; }

    public FakeDb Db { get; } = new();

    public IServiceProvider Services { get; } = new ServiceCollection().AddHttpClient().BuildServiceProvider();

    public IConfigurationRoot Configuration { get; }

    public WawiOauthConfigRepo ConfigRepo { get; }

    public OAuthLoginService LoginService { get; }

    /// <summary>
    /// Each access asks the repository again, which reads the row from the fake database.
    /// </summary>
    public IOAuthConfig Config => ConfigRepo.GetById(Id);

    /// <summary>
    /// What a browser does with the login URL: follows the provider's redirect to the callback.
    /// </summary>
    public static Task<string> BrowseAsync(string url) => Http.GetStringAsync(url);

    /// <summary>
    /// A refresh token the provider issued (as after a sign-in).
    /// </summary>
    public static async Task<string> IssueRefreshTokenAsync()
    {
        // Posts an authorization-code grant with a fixed code and no client secret; this relies on
        // the local provider accepting it.
        var response = await Http.PostAsync(new Uri(BaseUrl, "token"), new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["grant_type"] = "authorization_code", ["code"] = "code", ["client_id"] = ClientId
        }));
        // Throws on a non-success status before the body is read.
        var json = await response.EnsureSuccessStatusCode().Content.ReadFromJsonAsync<JsonElement>();
        return json.GetProperty("refresh_token").GetString()!;
    }

    /// <summary>
    /// The token is posted as a JSON body, and a non-success status throws.
    /// </summary>
    public static async Task RevokeAsync(string token) =>
        (await Http.PostAsJsonAsync(new Uri(BaseUrl, "revoke"), new { token })).EnsureSuccessStatusCode();

    private static int FreePort()
    {
        // Port 0 makes the operating system pick a free port; the listener is stopped at once so
        // the callback server can bind it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
