/*
 * Opens an SMTP connection in one of five encryption modes and returns the connected client. The
 * entry point switches on the encryption type and calls one private helper per mode. Each helper
 * wraps the client's Begin/End connect pair in a Task through Task.Factory.FromAsync. The Starttls
 * modes connect in plain text and then upgrade the same session. The unencrypted, FakeSSL and
 * FakeStarttls modes switch off certificate revocation checking. The caller receives the open
 * client and is responsible for closing and disposing it.
 */
using System;
using System.Security.Authentication;
using System.Threading.Tasks;
using CYLATRO.Mailing;
using Limilabs.Client.SMTP;

namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Mailing.MailConnectionTest
{
    internal static class SmtpConnectionFactory
    {
        internal static Task<Smtp> CreateOpenSmtpConnectionAsync(string server, int port, VerschluesselungsTyp verschluesselungsTyp)
        {
            switch (verschluesselungsTyp)
            {
                case VerschluesselungsTyp.Keine:
                    return ConnectWithoutCryptographicProtocolsAsync(server, port);
                case VerschluesselungsTyp.SSL:
                    return ConnectSslAsync(server, port);
                case VerschluesselungsTyp.FakeSSL:
                    return ConnectWitFakeSslCryptographicProtocolsAsync(server, port);
                case VerschluesselungsTyp.Starttls:
                    return ConnectWitStarttlsCryptographicProtocolsAsync(server, port);
                case VerschluesselungsTyp.FakeStarttls:
                    return ConnectWitFakeStarttlsCryptographicProtocolsAsync(server, port);
                default:
                    // Any value without a case, including an undefined cast integer, throws before
                    // a connection is attempted.
                    throw new NotSupportedException("Der angegebene Verschlüsselungstyp wird noch nicht unterstützt.");
            }
        }

        private static async Task<Smtp> ConnectSslAsync(string serverHost, int serverPort)
        {
            var smtpConnection = new Smtp();
            // SSL mode keeps the library's default protocol set and revocation checking, unlike
            // the other encrypted modes.
            await Task.Factory.FromAsync(smtpConnection.BeginConnectSSL(serverHost, serverPort), result => smtpConnection.EndConnect(result)).ConfigureAwait(false);
            return smtpConnection;
        }

        private static async Task<Smtp> ConnectWithoutCryptographicProtocolsAsync(string serverHost, int serverPort)
        {
            var smtpConnection = new Smtp();
            smtpConnection.SSLConfiguration.CheckCertificateRevocation = false;
            await Task.Factory.FromAsync(smtpConnection.BeginConnect(serverHost, serverPort), result => smtpConnection.EndConnect(result)).ConfigureAwait(false);
            return smtpConnection;
        }

        private static async Task<Smtp> ConnectWitFakeSslCryptographicProtocolsAsync(string serverHost, int serverPort)
        {
            var smtpConnection = new Smtp();
            smtpConnection.SSLConfiguration.CheckCertificateRevocation = false;
            SetSslProtocols(smtpConnection);
            // This is the same implicit-SSL connect as ConnectSslAsync, but revocation checks are
            // off and TLS is limited to versions 1.1 and 1.2.
            await Task.Factory.FromAsync(smtpConnection.BeginConnectSSL(serverHost, serverPort), result => smtpConnection.EndConnect(result));
            return smtpConnection;
        }

        private static async Task<Smtp> ConnectWitStarttlsCryptographicProtocolsAsync(string serverHost, int serverPort)
        {
            var smtpConnection = new Smtp();
            SetSslProtocols(smtpConnection);
            // The plain connect must complete before StartTLS, because the upgrade is negotiated
            // over the already open session.
            await Task.Factory.FromAsync(smtpConnection.BeginConnect(serverHost, serverPort), result => smtpConnection.EndConnect(result));
            // StartTLS is a blocking call; if it fails, the exception propagates and the client is
            // not returned.
            smtpConnection.StartTLS();
            return smtpConnection;
        }

        private static async Task<Smtp> ConnectWitFakeStarttlsCryptographicProtocolsAsync(string serverHost, int serverPort)
        {
            var smtpConnection = new Smtp();
            smtpConnection.SSLConfiguration.CheckCertificateRevocation = false;
            SetSslProtocols(smtpConnection);
            await Task.Factory.FromAsync(smtpConnection.BeginConnect(serverHost, serverPort), result => smtpConnection.EndConnect(result));
            // This mode matches the Starttls helper, except that revocation checking is disabled
            // beforehand.
            smtpConnection.StartTLS();
            return smtpConnection;
        }

        private static void SetSslProtocols(Smtp smtp)
        {
            // Only TLS 1.1 and 1.2 are enabled, so handshakes with any other version are not
            // offered.
            smtp.SSLConfiguration.EnabledSslProtocols = SslProtocols.Tls11 | SslProtocols.Tls12;
        }
    }

}
