/*
 * Tests mailbox logins without keeping a session. TestLoginAsync picks an IMAP, POP3 or SMTP
 * client by the configured protocol and connects in the tester's own security mode. It then logs
 * in by OAuth token or by password and closes again. Failures come back inside MailLoginTestResult
 * rather than being thrown, so callers check Success and read Exception.
 */
using CYLATRO.Inbound.Mailing.Configuration;
using Limilabs.Client;
using Limilabs.Client.IMAP;
using Limilabs.Client.POP3;
using Limilabs.Client.SMTP;

namespace CYLATRO.Mailing
{
    /// <summary>
    /// Exception is null on success and holds the caught exception on failure.
    /// </summary>
    public sealed class MailLoginTestResult
    {
        public MailLoginTestResult(bool success, Exception exception)
        {
            Success = success;
            Exception = exception;
        }

        public bool Success { get; }

        public Exception Exception { get; }
    }

    /// <summary>Checks that a mailbox's server accepts the login (connect, log in, log out).</summary>
    public sealed class MailLoginTester
    {
        private readonly Protocol _protocol;
        private readonly VerschluesselungsTyp _verschluesselungsTyp;

        public MailLoginTester(Protocol protocol, VerschluesselungsTyp verschluesselungsTyp)
        {
            _protocol = protocol;
            _verschluesselungsTyp = verschluesselungsTyp;
        }

        /// <summary>With <paramref name="accessToken"/> the login is by OAuth (the user name being the mail address).</summary>
        public Task<MailLoginTestResult> TestLoginAsync(MailServerOptions serverOptions, MailServerCredentials credentials, string accessToken = null) =>
            Task.Run(() =>
            {
                // An unsupported protocol throws inside the try, so it too comes back as a failed
                // result.
                try
                {
                    using ClientBase client = _protocol switch
                    {
                        Protocol.Imap => new Imap(),
                        Protocol.Pop3 => new Pop3(),
                        Protocol.Smtp => new Smtp(),
                        _ => throw new NotSupportedException($"Protokoll {_protocol} hat keine Anmeldung."),
                    };
                    // The security mode comes from the constructor, not from serverOptions, so the
                    // mode stored in the options is not used here.
                    MailClientConnector.Connect(client, serverOptions.Serveradress, serverOptions.Port, _verschluesselungsTyp, serverOptions.ReceiveTimeout);
                    if (accessToken != null)
                    {
                        client.LoginOAUTH2(credentials.Username, accessToken);
                    }
                    else
                    {
                        client.UseBestLogin(credentials.Username, credentials.Password);
                    }

                    // Reaching Close means both connect and login succeeded; the using disposes
                    // the client on every path.
                    client.Close();
                    return new MailLoginTestResult(true, null);
                }
                catch (Exception ex)
                {
                    return new MailLoginTestResult(false, ex);
                }
            });
    }
}
