/*
 * Adapts the framework OAuth service, token repository and token store to the mailer's OAuth
 * interface, converting between mailer and framework key and authorization types. Renewal first
 * asks the framework for a valid token, passing a five-minute span, and falls back to interactive
 * user authorization for the provider recorded on the stored token. Login stores a fresh
 * authorization under the provider's config name and returns the new key. The synchronous and
 * asynchronous variants mirror each other, except that the synchronous one looks up the provider
 * through the repository and the asynchronous one through the token store provider.
 */
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Framework.Core.OAuth.Exceptions;
using CYLATRO.Framework.OAuth;
using CYLATRO.Mailing.Oauth;
using CYLATRO.Wawi.Oauth.Module.Model.Login;
using Microsoft.Extensions.Logging;
using System;
using System.Globalization;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Threading.Tasks;

namespace CYLATRO.Wawi.Oauth.Module.Mailing;

/// <summary>
/// MVVM-loser OAuth-Handler für den Mailer.
/// Delegiert an das Framework-<see cref="IOAuthService"/>.
/// </summary>
internal sealed class WawiMailerOAuthService : IMailerOAuthService
{
    private readonly IOAuthService _oauthService;
    private readonly IOAuthTokenRepo _tokenRepo;
    private readonly IOAuthTokenStoreProvider _tokenStoreProvider;
    private readonly ILogger<WawiMailerOAuthService> _logger;

    public WawiMailerOAuthService(
        IOAuthService oauthService,
        IOAuthTokenRepo tokenRepo,
        IOAuthTokenStoreProvider tokenStoreProvider,
        ILogger<WawiMailerOAuthService> logger)
    {
        _oauthService = oauthService;
        _tokenRepo = tokenRepo;
        _tokenStoreProvider = tokenStoreProvider;
        _logger = logger;
    }

    /// <inheritdoc />
    public MailerOAuthAuthorization TryRenewLogin(MailerOAuthTokenKey tokenKey)
    {
        MailerOAuthAuthorization? auth;
        try
        {
            // A null token from the framework maps to null here, so the ?? starts interactive
            // login for the provider parsed from the stored token's ConfigId.
            auth = ToMailerAuthorization(_oauthService.GetValidTokenSync(ToOAuthTokenKey(tokenKey),
                       TimeSpan.FromMinutes(5))) ??
                   GetAuthorization(GetOauthProviderFromToken(tokenKey));
        }
        catch (Exception ex) when (ex is OAuthException or InvalidOperationException)
        {
            // Only OAuthException and InvalidOperationException reach this fallback. That includes
            // the provider lookup's own exception, in which case the repeated lookup below throws
            // it again to the caller.
            _logger.LogWarning(ex, "Automatisches Token-Refresh für MailerOAuthTokenKey {TokenKey} fehlgeschlagen, versuche interaktiven Login.", tokenKey.Value);
            auth = GetAuthorization(GetOauthProviderFromToken(tokenKey));
        }

        // An interactive login that yields no authorization surfaces as the same failure message
        // that LoginAsync uses.
        return auth ?? throw new InvalidOperationException("Die Authorisierung war nicht erfolgreich.");
    }

    /// <inheritdoc />
    public async Task<MailerOAuthAuthorization> TryRenewLoginAsync(MailerOAuthTokenKey tokenKey)
    {
        MailerOAuthAuthorization? auth;
        try
        {
            var token = await _oauthService.GetValidTokenAsync(ToOAuthTokenKey(tokenKey),
                TimeSpan.FromMinutes(5)).ConfigureAwait(false);
            // The async variant follows the same steps as TryRenewLogin.
            auth = ToMailerAuthorization(token) ??
                   await GetAuthorizationAsync(await GetOauthProviderFromTokenAsync(tokenKey).ConfigureAwait(false)).ConfigureAwait(false);
        }
        catch (Exception ex) when (ex is OAuthException or InvalidOperationException)
        {
            _logger.LogWarning(ex, "Automatisches Token-Refresh für MailerOAuthTokenKey {TokenKey} fehlgeschlagen, versuche interaktiven Login.", tokenKey.Value);
            auth = await GetAuthorizationAsync(await GetOauthProviderFromTokenAsync(tokenKey).ConfigureAwait(false)).ConfigureAwait(false);
        }

        return auth ?? throw new InvalidOperationException("Die Authorisierung war nicht erfolgreich.");
    }

    /// <inheritdoc />
    public async Task<MailerOAuthTokenKey> LoginAsync(MailerOAuthAuthorization authorization,
        MailerOauthProvider oauthProvider)
    {
        if (authorization is null)
        {
            // A null authorization is reported as a failed login, not as an argument error.
            throw new InvalidOperationException("Die Authorisierung war nicht erfolgreich.");
        }

        // The framework constructor takes ValidUntil first, while the mailer type keeps it last,
        // so the arguments are reordered here.
        var frameworkAuthorization = new OauthAuthorization(authorization.ValidUntil, authorization.AccessToken,
            authorization.RefreshToken, authorization.IdToken);

        // Renewal later recovers the provider with Enum.TryParse on the stored ConfigId. A token
        // stored here is therefore only renewable interactively if this config name parses as a
        // MailerOauthProvider member.
        var addedToken = await _tokenStoreProvider.AddAsync(new OAuthConfigId(oauthProvider.GetConfigName()),
            frameworkAuthorization).ConfigureAwait(false);

        return new MailerOAuthTokenKey(addedToken.Key.Value);
    }

    /// <inheritdoc />
    public string GetEmailFromAuthorization(MailerOAuthAuthorization authorization)
    {
        var handler = new JwtSecurityTokenHandler();
        // ReadJwtToken only decodes the id_token and does not validate its signature or lifetime.
        var token = handler.ReadJwtToken(authorization.IdToken);
        // The claim type must match "email" exactly, case included, and the first such claim wins.
        var emailClaim = token.Claims.FirstOrDefault(claim => string.Equals(claim.Type, "email", StringComparison.Ordinal));

        return emailClaim?.Value ?? throw new InvalidOperationException("Das id_token enthält keinen 'email'-Claim.");
    }

    /// <inheritdoc />
    public MailerOAuthAuthorization GetAuthorization(MailerOauthProvider oauthProvider)
    {
        // The user gets a two-minute span for authorization, and the result is forced non-null.
        var authorization = _oauthService.PerformUserAuthorization(new OAuthConfigId(oauthProvider.GetConfigName()),
            TimeSpan.FromMinutes(2), false);

        return ToMailerAuthorization(authorization)!;
    }

    private async Task<MailerOAuthAuthorization> GetAuthorizationAsync(MailerOauthProvider oauthProvider)
    {
        var authorization = await _oauthService.PerformUserAuthorizationAsync(new OAuthConfigId(oauthProvider.GetConfigName()),
                TimeSpan.FromMinutes(2), false)
            .ConfigureAwait(false);

        return ToMailerAuthorization(authorization)!;
    }

    /// <inheritdoc />
    public void RemoveOauthToken(MailerOAuthTokenKey tokenKey)
    {
        // Removes the stored token, so a later renewal for this key cannot find a provider.
        _tokenRepo.Delete(ToOAuthTokenKey(tokenKey));
    }

    private MailerOauthProvider GetOauthProviderFromToken(MailerOAuthTokenKey tokenKey)
    {
        var token = _tokenRepo.GetById(ToOAuthTokenKey(tokenKey));
        // Enum.TryParse is case-sensitive here, so a ConfigId that differs only in case from a
        // member name, or a missing record, ends in the exception below.
        if (token is null || !Enum.TryParse(token.ConfigId, out MailerOauthProvider oauthProvider))
        {
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Kein gültiger MailerOauthProvider für Token {0} gefunden.", tokenKey.Value));
        }

        return oauthProvider;
    }

    private async Task<MailerOauthProvider> GetOauthProviderFromTokenAsync(MailerOAuthTokenKey tokenKey)
    {
        // The async lookup reads through the token store provider instead of the repository.
        var token = await _tokenStoreProvider.GetAsync(ToOAuthTokenKey(tokenKey)).ConfigureAwait(false);
        if (token is null || !Enum.TryParse(token.ConfigId, out MailerOauthProvider oauthProvider))
        {
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Kein gültiger MailerOauthProvider für Token {0} gefunden.", tokenKey.Value));
        }

        return oauthProvider;
    }

    private static OAuthTokenKey ToOAuthTokenKey(MailerOAuthTokenKey key) => new(key.Value);

    /// <summary>
    /// A null authorization passes through as null, which TryRenewLogin relies on to trigger
    /// interactive login.
    /// </summary>
    private static MailerOAuthAuthorization? ToMailerAuthorization(IOAuthAuthorization? authorization) =>
        authorization is null
            ? null
            : new MailerOAuthAuthorization(authorization.AccessToken, authorization.RefreshToken, authorization.IdToken, authorization.ValidUntil);
}
