namespace CYLATRO.Mailing.Oauth;

/// <summary>
/// Token set of a mailbox sign-in; <see cref="ValidUntil"/> is UTC.
/// </summary>
public sealed class MailerOAuthAuthorization
{
    public MailerOAuthAuthorization(string accessToken, string refreshToken, string? idToken, DateTime validUntil)
    {
        AccessToken = accessToken;
        RefreshToken = refreshToken;
        IdToken = idToken;
        ValidUntil = validUntil;
    }

    public string AccessToken { get; }

    public string RefreshToken { get; }

    public string? IdToken { get; }

    public DateTime ValidUntil { get; }
}
