namespace CYLATRO.Mailing.Oauth;

public static class MailerOauthProviderExtensions
{
    /// <summary>
    /// Id of the provider's OAuth configuration: the member name, so a stored token's config id
    /// parses back to the provider.
    /// </summary>
    public static string GetConfigName(this MailerOauthProvider provider) => provider.ToString();

    /// <summary>
    /// Outgoing mail server of the provider.
    /// </summary>
    public static string GetServerAdress(this MailerOauthProvider provider)
    {
        switch (provider)
        {
            case MailerOauthProvider.Microsoft:
                return "smtp.office365.com";
            case MailerOauthProvider.Google:
                return "smtp.gmail.com";
            default:
                throw new ArgumentOutOfRangeException(nameof(provider), provider, null);
        }
    }

    public static string GetDisplayString(this MailerOauthProvider provider)
    {
        switch (provider)
        {
            case MailerOauthProvider.Microsoft:
                return "Microsoft Office 365";
            case MailerOauthProvider.Google:
                return "Gmail";
            default:
                throw new ArgumentOutOfRangeException(nameof(provider), provider, null);
        }
    }
}
