/*
 * Checks whether an incoming mailbox's settings let the program log in. A protocol that cannot
 * fetch mail is rejected before any connection is made. OAuth mailboxes get a token and fixed SSL
 * ports. The login result, or any exception, is turned into a PostfachTestResult.
 */
using CYLATRO.Inbound.Mailing.Configuration;
using CYLATRO.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Domain;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Mailing.MailConnectionTest
{
    /// <summary>Tests an incoming mailbox being edited: connects to its IMAP or POP3 server and logs in (password or OAuth token).</summary>
    public sealed class EmailPostfachTester
    {
        /// <summary>Ports of IMAP and POP3 over SSL, used for OAuth mailboxes, whose options name the providers' SMTP port.</summary>
        internal const int OauthImapPort = 993;
        internal const int OauthPop3Port = 995;

        private readonly PostfachOptions _options;

        public EmailPostfachTester(PostfachOptions options) => _options = options;

        public async Task<PostfachTestResult> TestEingangsPostfachAsync(Protocol protocol, string postfachName)
        {
            // Rejected without contacting the server; the message names the mailbox and the
            // protocol.
            if (!protocol.IsReceiveProtocol())
            {
                return PostfachTestResult.NotSuccessful(null, $"{postfachName}: {protocol} ist kein Protokoll zum Abholen.");
            }

            try
            {
                // A set AccessTokenProvider marks an OAuth mailbox. In that case the configured
                // port and encryption are ignored, port 993 or 995 with SSL is used, and the mail
                // address rather than Username is the login name.
                var isOauth = _options.AccessTokenProvider is not null;
                var accessToken = isOauth ? await _options.AccessTokenProvider().ConfigureAwait(false) : null;
                var server = isOauth
                    ? new MailServerOptions(_options.Serveradresse, protocol == Protocol.Imap ? OauthImapPort : OauthPop3Port, VerschluesselungsTyp.SSL, _options.Timeout, _options.Timeout)
                    : new MailServerOptions(_options.Serveradresse, _options.Port, _options.VerschluesselungsTyp, _options.Timeout, _options.Timeout);
                var result = await new MailLoginTester(protocol, server.VerschluesselungsTyp)
                    .TestLoginAsync(server, new MailServerCredentials(isOauth ? _options.EmailAdresse : _options.Username, _options.Password), accessToken)
                    .ConfigureAwait(false);
                // A failure that carries no exception is reported with a null message.
                return result.Success ? PostfachTestResult.Successful() : PostfachTestResult.NotSuccessful(result.Exception, result.Exception?.Message);
            }
            catch (Exception ex)
            {
                // Errors raised while getting the token or connecting end up here, so the method
                // reports failure rather than throwing.
                return PostfachTestResult.NotSuccessful(ex, ex.Message);
            }
        }
    }
}
