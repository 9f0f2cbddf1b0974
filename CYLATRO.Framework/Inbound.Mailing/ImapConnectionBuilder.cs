/*
 * Opens and closes IMAP sessions, doing the blocking connect work on a worker thread. The
 * connection is made in the configured security mode, then the client logs in and selects the
 * inbox, so searches and fetches can follow at once.
 */
using CYLATRO.Inbound.Mailing.Configuration;
using CYLATRO.Mailing;
using Limilabs.Client.IMAP;

namespace CYLATRO.Inbound.Mailing
{
    /// <summary>Opens an IMAP session: connect in the mailbox's security mode, log in, select the inbox.</summary>
    public sealed class ImapConnectionBuilder
    {
        public Task<Imap> GetValidOpenConnectionAsync(MailServerOptions serverOptions, MailServerCredentials credentials) =>
            Task.Run(() =>
            {
                var imap = new Imap();
                try
                {
                    MailClientConnector.Connect(imap, serverOptions.Serveradress, serverOptions.Port, serverOptions.VerschluesselungsTyp, serverOptions.ReceiveTimeout);
                    imap.UseBestLogin(credentials.Username, credentials.Password);
                    imap.SelectInbox();
                    return imap;
                }
                catch
                {
                    // If any step fails, the half-open client is disposed before the exception is
                    // rethrown, so the caller never receives or leaks it.
                    imap.Dispose();
                    throw;
                }
            });

        public void PerformClose(Imap imap) => imap.Close();
    }
}
