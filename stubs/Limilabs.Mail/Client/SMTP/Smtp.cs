// Stand-in for the Limilabs Mail.dll SMTP client (not served): the members the program calls, handed on to MailKit.
// SendMessage takes a MimeKit message in place of the library's own mail type.
using Limilabs.Client;
using MailKit.Net.Smtp;
using MimeKit;

namespace Limilabs.Client.SMTP
{
    public sealed class Smtp : ClientBase
    {
        public Smtp() : base(new SmtpClient())
        {
        }

        private new SmtpClient Client => (SmtpClient)base.Client;

        public void SendMessage(MimeMessage message) => Run(() =>
        {
            EnsureGreeted();
            Client.Send(message);
        });
    }
}
