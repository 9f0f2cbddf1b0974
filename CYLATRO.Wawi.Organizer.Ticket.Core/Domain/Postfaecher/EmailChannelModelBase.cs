using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Mailing;
using CYLATRO.Mailing.Oauth;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher
{
    /// <summary>Server and login data shared by incoming and outgoing mailboxes.</summary>
    public abstract class EmailChannelModelBase
    {
        public string Name { get; set; } = string.Empty;

        public Protocol Protocol { get; set; }

        public string ServerAddress { get; set; } = string.Empty;

        public int ServerPort { get; set; }

        public VerschluesselungsTyp Cryptography { get; set; }

        public string Username { get; set; } = string.Empty;

        public string UserPassword { get; set; } = string.Empty;

        public string EmailAddress { get; set; } = string.Empty;

        public AuthentificationMode AuthentificationMode { get; set; }

        /// <summary>Provider of the OAuth sign-in (<see cref="AuthentificationMode.Oauth"/>).</summary>
        public MailerOauthProvider OauthProvider { get; set; }

        /// <summary>The stored OAuth token; <see cref="OAuthTokenKey.None"/> before the sign-in.</summary>
        public OAuthTokenKey OauthTokenKey { get; set; } = OAuthTokenKey.None;
    }
}
