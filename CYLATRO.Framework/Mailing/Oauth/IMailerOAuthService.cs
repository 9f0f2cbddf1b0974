namespace CYLATRO.Mailing.Oauth;

/// <summary>
/// Signs mailboxes in with OAuth and keeps their tokens valid.
/// </summary>
public interface IMailerOAuthService
{
    /// <summary>
    /// The stored token, refreshed when it runs out soon; an interactive sign-in when that fails.
    /// </summary>
    MailerOAuthAuthorization TryRenewLogin(MailerOAuthTokenKey tokenKey);

    Task<MailerOAuthAuthorization> TryRenewLoginAsync(MailerOAuthTokenKey tokenKey);

    /// <summary>
    /// Stores the authorization and returns the key of the stored token.
    /// </summary>
    Task<MailerOAuthTokenKey> LoginAsync(MailerOAuthAuthorization authorization, MailerOauthProvider oauthProvider);

    string GetEmailFromAuthorization(MailerOAuthAuthorization authorization);

    /// <summary>
    /// Interactive sign-in at the provider.
    /// </summary>
    MailerOAuthAuthorization GetAuthorization(MailerOauthProvider oauthProvider);

    void RemoveOauthToken(MailerOAuthTokenKey tokenKey);
}
