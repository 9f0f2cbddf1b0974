/*
 * Connects any Limilabs mail client in one of the security modes: plain, implicit SSL, or a plain
 * connection upgraded by STARTTLS. The Fake variants connect the same way after first changing the
 * client's SSL settings. The caller logs in afterwards.
 */
using System.Security.Authentication;
using Limilabs.Client;

namespace CYLATRO.Mailing
{
    /// <summary>Opens an IMAP, POP3 or SMTP client in the given transport security mode.</summary>
    internal static class MailClientConnector
    {
        internal static void Connect(ClientBase client, string server, int port, VerschluesselungsTyp verschluesselungsTyp, TimeSpan timeout)
        {
            // Zero or negative values keep the client's default. The value is set in whole
            // milliseconds, so 1.5 s becomes 1500.
            if (timeout > TimeSpan.Zero)
            {
                client.ReceiveTimeout = (int)timeout.TotalMilliseconds;
            }

            if (verschluesselungsTyp == VerschluesselungsTyp.FakeSSL || verschluesselungsTyp == VerschluesselungsTyp.FakeStarttls)
            {
                client.SSLConfiguration.CheckCertificateRevocation = false;
                client.SSLConfiguration.EnabledSslProtocols = SslProtocols.Tls11 | SslProtocols.Tls12;
            }

            switch (verschluesselungsTyp)
            {
                case VerschluesselungsTyp.Keine:
                    client.Connect(server, port);
                    break;
                case VerschluesselungsTyp.SSL:
                case VerschluesselungsTyp.FakeSSL:
                    client.ConnectSSL(server, port);
                    break;
                case VerschluesselungsTyp.Starttls:
                case VerschluesselungsTyp.FakeStarttls:
                    client.Connect(server, port);
                    client.StartTLS();
                    break;
                default:
                    // Any value not listed above ends here without opening a connection.
                    throw new NotSupportedException("Der angegebene Verschlüsselungstyp wird noch nicht unterstützt.");
            }
        }
    }
}
