/*
 * Builds a MIME message from addresses, subject, body and file paths, then sends it over SMTP with
 * the settings of one PostfachOptions. The message is assembled first, attachments are read
 * asynchronously, and an access token is fetched when a provider is set. Connecting, logging in
 * and sending then run together on a worker thread.
 */
using Limilabs.Client;
using Limilabs.Client.SMTP;
using MimeKit;

namespace CYLATRO.Mailing
{
    /// <summary>Sends mail through the SMTP server of one outgoing mailbox.</summary>
    public class Mailer
    {
        private readonly PostfachOptions _options;

        public Mailer(PostfachOptions options)
        {
            // Options are required; a null value fails at construction.
            _options = options ?? throw new ArgumentNullException(nameof(options));
        }

        public PostfachOptions Options => _options;

        /// <summary>
        /// Sends one message from <paramref name="from"/>; a body starting with a tag goes out as HTML, otherwise as plain
        /// text. Refusals of the server become <see cref="SmtpResponseException"/>.
        /// </summary>
        public virtual async Task SendAsync(string from, IEnumerable<string> to, IEnumerable<string> cc, IEnumerable<string> bcc,
            string subject, string body, IEnumerable<string> attachmentPaths)
        {
            var message = new MimeMessage();
            // MailboxAddress.Parse throws on an unparsable address before any connection is made.
            // The to list must not be null, while null cc, bcc and attachment lists count as
            // empty.
            message.From.Add(MailboxAddress.Parse(from));
            message.To.AddRange(to.Select(MailboxAddress.Parse));
            message.Cc.AddRange((cc ?? Enumerable.Empty<string>()).Select(MailboxAddress.Parse));
            message.Bcc.AddRange((bcc ?? Enumerable.Empty<string>()).Select(MailboxAddress.Parse));
            message.Subject = subject ?? string.Empty;
            var builder = new BodyBuilder();
            // Example: "  <p>Hi</p>" goes out as HTML and "Hi <b>" as plain text; a null body
            // becomes empty text.
            if ((body ?? string.Empty).TrimStart().StartsWith("<", StringComparison.Ordinal))
            {
                builder.HtmlBody = body;
            }
            else
            {
                builder.TextBody = body ?? string.Empty;
            }

            foreach (var path in attachmentPaths ?? Enumerable.Empty<string>())
            {
                // Each file is read here, so a missing path fails before the server is contacted.
                await builder.Attachments.AddAsync(path).ConfigureAwait(false);
            }

            message.Body = builder.ToMessageBody();
            // The token is fetched once per send, before the SMTP work starts.
            var accessToken = _options.AccessTokenProvider == null ? null : await _options.AccessTokenProvider().ConfigureAwait(false);

            await Task.Run(() =>
            {
                using var smtp = new Smtp();
                try
                {
                    MailClientConnector.Connect(smtp, _options.Serveradresse, _options.Port, _options.VerschluesselungsTyp, _options.Timeout);
                    // Token login uses the mailbox address and password login uses the user name.
                    // With neither, the mail is sent without logging in.
                    if (accessToken != null)
                    {
                        smtp.LoginOAUTH2(_options.EmailAdresse, accessToken);
                    }
                    else if (!string.IsNullOrEmpty(_options.Username))
                    {
                        smtp.UseBestLogin(_options.Username, _options.Password);
                    }

                    smtp.SendMessage(message);
                    smtp.Close();
                }
                catch (ServerException ex)
                {
                    // Only server refusals are wrapped; connection and other errors pass through
                    // unchanged.
                    throw new SmtpResponseException(ex.Message, ex);
                }
            }).ConfigureAwait(false);
        }
    }
}
