/*
 * Verifies SMTP credentials by opening a connection through SmtpConnectionFactory and attempting a
 * login. The result is reported as a PostfachTestResult carrying success, exception and message.
 * UseBestLogin is tried first; a SmtpResponseException triggers a fallback to Login on the same
 * connection. Any other login exception yields a failed result, while connection failures in the
 * factory are not caught and propagate.
 */
using System;
using System.Threading.Tasks;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Mailing.MailConnectionTest;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Domain;

namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Mailing
{
    internal class SmtpConnectionLoginTester
    {
        public async Task<PostfachTestResult> IsLoginValidAsync(string serverAddress, int serverPort, CYLATRO.Mailing.VerschluesselungsTyp crypto, string username, string password)
        {
            var smtpConnection = await SmtpConnectionFactory.CreateOpenSmtpConnectionAsync(serverAddress, serverPort, crypto).ConfigureAwait(false);
            try
            {
                try
                {
                    smtpConnection.UseBestLogin(username, password);
                    return new PostfachTestResult(true, null, null);

                }
                catch (CYLATRO.Mailing.SmtpResponseException)
                {
                    // The fallback runs only after an SMTP response error; its own response error
                    // becomes the failure result.
                    try
                    {
                        smtpConnection.Login(username, password);
                        return new PostfachTestResult(true, null, null);
                    }
                    catch (CYLATRO.Mailing.SmtpResponseException ex)
                    {
                        return new PostfachTestResult(false, ex, ex.Message);
                    }
                }
                catch (Exception ex)
                {
                    return new PostfachTestResult(false, ex, ex.Message);
                }
                finally
                {
                    // Close runs on every login outcome, before the outer finally disposes the
                    // client.
                    smtpConnection.Close();
                }
            }
            finally
            {
                smtpConnection?.Dispose();
            }
        }
    }
}
