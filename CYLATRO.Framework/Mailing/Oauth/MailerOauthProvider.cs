namespace CYLATRO.Mailing.Oauth;

/// <summary>
/// Mail providers whose mailboxes sign in with OAuth.
/// </summary>
public enum MailerOauthProvider
{
    Microsoft,
    Google
}
