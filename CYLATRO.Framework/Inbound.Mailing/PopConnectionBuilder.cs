using CYLATRO.Inbound.Mailing.Configuration;
using CYLATRO.Mailing;
using Limilabs.Client.POP3;

namespace CYLATRO.Inbound.Mailing
{
    /// <summary>Opens a POP3 session: connect in the mailbox's security mode and log in.</summary>
    public sealed class PopConnectionBuilder
    {
        public Task<Pop3> GetValidOpenConnectionAsync(MailServerOptions serverOptions, MailServerCredentials credentials) =>
            Task.Run(() =>
            {
                var pop3 = new Pop3();
                try
                {
                    MailClientConnector.Connect(pop3, serverOptions.Serveradress, serverOptions.Port, serverOptions.VerschluesselungsTyp, serverOptions.ReceiveTimeout);
                    pop3.UseBestLogin(credentials.Username, credentials.Password);
                    return pop3;
                }
                catch
                {
                    pop3.Dispose();
                    throw;
                }
            });

        /// <summary>Ends the session; messages marked for deletion are removed by the server now.</summary>
        public void PerformClose(Pop3 pop3) => pop3.Close();
    }
}
