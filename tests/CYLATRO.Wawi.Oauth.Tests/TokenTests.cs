/*
 * Runs the OAuth token service, the mailer login wrapper, the machine-to-machine client, the
 * storage crypto and the database-backed token repository against a test provider, an in-memory
 * token repo and a fake database. Each test instance builds one OauthService from the provider's
 * config repo, login service and configuration, the in-memory repo and a message hub.
 * Revoked-token messages from the hub are collected in a list so tests can count them. The token
 * tests store a token with a chosen remaining lifetime, then check the returned token and what the
 * repo recorded afterwards.
 */
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Framework.Core.OAuth.Exceptions;
using CYLATRO.Framework.OAuth;
using CYLATRO.Mailing.Oauth;
using CYLATRO.Wawi.Oauth.Module;
using CYLATRO.Wawi.Oauth.Module.Mailing;
using CYLATRO.Wawi.Oauth.Module.Model.Common.Crypto;
using CYLATRO.Wawi.Oauth.Module.Model.Config;
using CYLATRO.Wawi.Oauth.Module.Model.Login;
using CYLATRO.Wawi.Oauth.Module.Model.Token;
using CYLATRO.Wawi.Oauth.Module.Model.Token.Repo;
using Easy.MessageHub;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;

namespace CYLATRO.Wawi.Oauth.Tests;

public class TokenTests
{
    /// <summary>
    /// Test provider on the auth-code flow; its config repo, login service, DI services and id are
    /// shared by every test in the instance.
    /// </summary>
    private readonly Provider _provider = new(OAuthFlow.AuthCodeFlow, MailerOauthProvider.Google.GetConfigName());
    private readonly MemoryTokenRepo _tokens = new();
    /// <summary>
    /// Filled by the hub subscription in the constructor; the theory expects exactly one entry, and
    /// only when the provider reports the refresh token as revoked.
    /// </summary>
    private readonly List<OAuthRefreshTokenRevokedMessage> _revoked = new();
    private readonly OauthService _service;

    public TokenTests()
    {
        var hub = new MessageHub();
        hub.Subscribe<OAuthRefreshTokenRevokedMessage>(_revoked.Add);
        _service = new OauthService(_provider.ConfigRepo, _tokens, _provider.LoginService, hub, _provider.Configuration);
    }

    public enum RefreshToken { Issued, Revoked, NeverIssued }

    /// <summary>
    /// Four cases around a five-minute renewal window. A real refresh token with 1 minute left is
    /// renewed. With 60 minutes left the old token is kept, so the bogus refresh token is never
    /// sent. A revoked token fails with RefreshTokenRevoked. A never-issued token with 1 minute
    /// left fails as expired.
    /// </summary>
    [Theory]
    [InlineData(RefreshToken.Issued, 1, null, null)]
    [InlineData(RefreshToken.NeverIssued, 60, null, null)]
    [InlineData(RefreshToken.Revoked, 1, typeof(RefreshTokenRevokedException), OAuthTokenInvalidationReason.RefreshTokenRevoked)]
    [InlineData(RefreshToken.NeverIssued, 1, typeof(InvalidRefreshTokenException), OAuthTokenInvalidationReason.RefreshTokenExpired)]
    public async Task A_token_about_to_run_out_is_refreshed_at_the_provider_or_invalidated_by_its_answer(
        RefreshToken refreshToken, int minutesLeft, Type? error, OAuthTokenInvalidationReason? invalidation)
    {
        // The unissued value only reaches the provider when the token is inside the window.
        var refresh = refreshToken == RefreshToken.NeverIssued ? "never-issued" : await Provider.IssueRefreshTokenAsync();
        if (refreshToken == RefreshToken.Revoked)
        {
            await Provider.RevokeAsync(refresh);
        }
        var stored = _tokens.Add(_provider.Id, new OauthAuthorization(DateTime.UtcNow.AddMinutes(minutesLeft), "old", refresh, null));

        // Deferred so the success branch can await it and the failure branch can hand it to
        // Record.ExceptionAsync.
        var call = () => _service.GetValidTokenAsync(stored.Key, TimeSpan.FromMinutes(5));

        if (error is null)
        {
            var token = await call();
            // With 1 minute left, 1 > 5 is false, so the access token must have changed; with 60
            // minutes it must still be "old".
            Assert.Equal(minutesLeft > 5, token.AccessToken == "old");
            // The token that is returned must also have been written back to the stored row.
            Assert.Equal(token.AccessToken, _tokens.GetById(stored.Key).AccessToken);
            Assert.Empty(_tokens.Invalidated);
        }
        else
        {
            Assert.IsType(error, await Record.ExceptionAsync(call));
            Assert.Equal(invalidation, _tokens.Invalidated[stored.Key]);
        }
        // Only the revoked case publishes a revocation message; the expired case invalidates the
        // token without one.
        Assert.Equal(invalidation == OAuthTokenInvalidationReason.RefreshTokenRevoked ? 1 : 0, _revoked.Count);
    }

    [Fact]
    public async Task The_mailer_stores_a_login_renews_it_and_reads_the_mail_address_from_its_id_token()
    {
        var mailer = new WawiMailerOAuthService(_service, _tokens, new OAuthTokenStoreProvider(_tokens), NullLogger<WawiMailerOAuthService>.Instance);
        // One minute left puts the login inside the renewal window, so TryRenewLogin has to go to
        // the provider.
        var login = new MailerOAuthAuthorization("old", await Provider.IssueRefreshTokenAsync(), null, DateTime.UtcNow.AddMinutes(1));

        var key = await mailer.LoginAsync(login, MailerOauthProvider.Google);
        var renewed = mailer.TryRenewLogin(key);

        Assert.NotEqual("old", renewed.AccessToken);
        // The mail address is read from the id token of the renewed login, not from the stored
        // one.
        Assert.Equal("johndoe@example.test", mailer.GetEmailFromAuthorization(renewed));
    }

    [Fact]
    public async Task A_machine_to_machine_token_comes_with_the_client_credentials_and_no_refresh_token()
    {
        var service = new OAuthMachineToMachineService(_provider.ConfigRepo,
            _provider.Services.GetRequiredService<IHttpClientFactory>(), _provider.Configuration);

        var auth = await service.GetAuthorizationAsync(_provider.Id);

        Assert.False(string.IsNullOrEmpty(auth.AccessToken));
        // The client-credentials grant hands back no refresh token.
        Assert.Null(auth.RefreshToken);
        Assert.True(auth.ValidUntil > DateTime.UtcNow);
    }

    [Fact]
    public void Configs_and_tokens_are_encrypted_for_storage_and_read_back_unchanged()
    {
        var uri = new Uri("http://127.0.0.1/");
        var config = new OauthConfig(false, "id", "Dienst", OAuthFlow.AuthCodeFlow, uri, uri, "client", uri, "secret", ["mail"]);
        var token = new OauthToken(false, new OAuthTokenKey(3), "id", new OauthAuthorization(DateTime.UtcNow, "access", "refresh", "id-token"), false);

        var storedConfig = new ConfigCrypto().Encrypt(config);
        var storedToken = new TokenCrypto().Encrypt(token);
        var readToken = new TokenCrypto().Decrypt(storedToken);

        // The secret must not be stored as plain text, yet decrypting must give a config equal to
        // the original.
        Assert.NotEqual("secret", storedConfig.ClientSecret);
        Assert.Equal(config, new ConfigCrypto().Decrypt(storedConfig));
        // No stored field may equal any of the plain values.
        Assert.Empty(new[] { storedToken.AccessToken, storedToken.RefreshToken, storedToken.IdToken }.Intersect(["access", "refresh", "id-token"]));
        Assert.Equal(("access", "refresh", "id-token"), (readToken.AccessToken, readToken.RefreshToken, readToken.IdToken));
    }

    [Fact]
    public void A_renewed_token_is_handed_back_in_plain_text()
    {
        var stored = new OauthToken(false, new OAuthTokenKey(1), "mock", new OauthAuthorization(DateTime.UtcNow, "a1", "r1", null), false);

        // The returned token must carry the new plain values, not their encrypted storage form.
        var token = new WawiOauthTokenRepo(new FakeDb()).Update(stored, new OauthAuthorization(DateTime.UtcNow, "a2", "r2", null));

        Assert.Equal(("a2", "r2"), (token.AccessToken, token.RefreshToken));
    }

    [Fact]
    public void A_configuration_with_two_stored_tokens_is_not_updated()
    {
        var db = new FakeDb();
        var rows = FakeDb.Table(("kOauthToken", typeof(int)), ("cConfigId", typeof(string)), ("dValidUntil", typeof(DateTime)),
            ("cAccessToken", typeof(string)), ("cRefreshToken", typeof(string)), ("nInvalid", typeof(int)));
        var crypto = new TextCrypto();
        // Rows are encrypted as they would be in storage, so the repository can decrypt them while
        // reading.
        rows.Rows.Add(1, "mock", DateTime.UtcNow, crypto.Encrypt("a1"), crypto.Encrypt("r1"), 0);
        rows.Rows.Add(2, "mock", DateTime.UtcNow, crypto.Encrypt("a2"), crypto.Encrypt("r2"), 0);
        // Results are keyed by the exact SQL text the repository sends.
        db.Results["SELECT * FROM dbo.tOauthToken WHERE cConfigId = @c"] = rows;

        // Two rows for config "mock" leave the target ambiguous, so the repository must throw
        // before writing anything; an empty Executed list confirms that nothing was written.
        Assert.Throws<NonUniqueTokenException>(() => new WawiOauthTokenRepo(db).AddOrUpdateForConfiguration("mock",
            new OauthAuthorization(DateTime.UtcNow, "a3", "r3", null)));
        Assert.Empty(db.Executed);
    }
}
