/*
 * Forwards every mailer OAuth call to the IMailerOAuthService returned by the dependency resolver.
 * The class keeps no state of its own. The only work it adds is converting the core token key in
 * the extra RemoveOauthToken overload.
 */
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Infrastructure.Ioc;

namespace CYLATRO.Mailing.Oauth;

/// <summary>
/// Mailer OAuth for code that creates it directly: hands every call on to the
/// <see cref="IMailerOAuthService"/> registered by the OAuth module.
/// </summary>
public class MailerOAuthService : IMailerOAuthService
{
    /// <summary>
    /// The service is resolved on every access rather than cached, so each forwarded call asks the
    /// resolver again.
    /// </summary>
    private IMailerOAuthService Service => this.GetDependencyResolver().GetInstance<IMailerOAuthService>();

    public MailerOAuthAuthorization TryRenewLogin(MailerOAuthTokenKey tokenKey) => Service.TryRenewLogin(tokenKey);

    public Task<MailerOAuthAuthorization> TryRenewLoginAsync(MailerOAuthTokenKey tokenKey) => Service.TryRenewLoginAsync(tokenKey);

    public Task<MailerOAuthTokenKey> LoginAsync(MailerOAuthAuthorization authorization, MailerOauthProvider oauthProvider) =>
        Service.LoginAsync(authorization, oauthProvider);

    public string GetEmailFromAuthorization(MailerOAuthAuthorization authorization) => Service.GetEmailFromAuthorization(authorization);

    public MailerOAuthAuthorization GetAuthorization(MailerOauthProvider oauthProvider) => Service.GetAuthorization(oauthProvider);

    public void RemoveOauthToken(MailerOAuthTokenKey tokenKey) => Service.RemoveOauthToken(tokenKey);

    /// <summary>
    /// Wraps the core key's Value the same way MailerOAuthTokenKey.Key unwraps it; for example, a
    /// core key with value 7 becomes MailerOAuthTokenKey(7).
    /// </summary>
    public void RemoveOauthToken(OAuthTokenKey tokenKey) => Service.RemoveOauthToken(new MailerOAuthTokenKey(tokenKey.Value));
}
