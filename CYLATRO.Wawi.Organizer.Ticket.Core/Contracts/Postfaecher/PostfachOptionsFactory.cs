using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Mailing;
using CYLATRO.Mailing.Oauth;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Postfaecher
{
    /// <summary>Connection options of a mailbox being edited or tested: with user name and password, or with its OAuth token.</summary>
    public sealed class PostfachOptionsFactory
    {
        /// <summary>Port of the providers' mail submission with STARTTLS, which OAuth mailboxes send through.</summary>
        internal const int OauthSmtpPort = 587;

        private readonly Func<IMailerOAuthService> _oauthService;

        public PostfachOptionsFactory()
            : this(() => new MailerOAuthService())
        {
        }

        internal PostfachOptionsFactory(Func<IMailerOAuthService> oauthService) => _oauthService = oauthService;

        public PostfachOptions CreateTicketPostfachOptions(string username, string password, string emailAdresse, string serveradresse, int port,
            VerschluesselungsTyp verschluesselungsTyp, TimeSpan timeout) =>
            new(username, password, port, verschluesselungsTyp, serveradresse, emailAdresse, timeout);

        /// <summary>The access token is fetched (and renewed when it runs out) when the connection is made.</summary>
        public PostfachOptions CreateOauthPostfachOptions(string emailAdresse, string serveradresse, OAuthTokenKey tokenKey, TimeSpan timeout = default) =>
            new(emailAdresse, serveradresse, OauthSmtpPort, VerschluesselungsTyp.Starttls,
                async () => (await _oauthService().TryRenewLoginAsync(new MailerOAuthTokenKey(tokenKey.Value)).ConfigureAwait(false))?.AccessToken,
                timeout);
    }
}
