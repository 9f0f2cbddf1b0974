using CYLATRO.Framework.Core.OAuth;

namespace CYLATRO.Mailing.Oauth;

/// <summary>
/// Key of a mailbox's stored token; <see cref="Key"/> is the same key as the OAuth token store uses.
/// </summary>
public sealed record MailerOAuthTokenKey(int Value)
{
    public OAuthTokenKey Key => new(Value);
}
