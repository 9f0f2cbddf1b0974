/*
 * Carries the server address, port, transport security mode and timeouts used to open a mail
 * server connection; all values are fixed at construction.
 */
using CYLATRO.Mailing;

namespace CYLATRO.Inbound.Mailing.Configuration
{
    /// <summary>Where and how a mail server is reached.</summary>
    public sealed class MailServerOptions
    {
        /// <summary>
        /// A zero timeout leaves the client's own timeout in place, because MailClientConnector
        /// applies only positive values. The ssl/starttls constructor passes zero for both timeouts
        /// and picks SSL when both flags are true.
        /// </summary>
        public MailServerOptions(string serveradress, int port, VerschluesselungsTyp verschluesselungsTyp, TimeSpan sendTimeout, TimeSpan receiveTimeout)
        {
            Serveradress = serveradress;
            Port = port;
            VerschluesselungsTyp = verschluesselungsTyp;
            SendTimeout = sendTimeout;
            ReceiveTimeout = receiveTimeout;
        }

        /// <summary>Implicit SSL or, with <paramref name="starttls"/>, an upgraded plain connection; else unencrypted.</summary>
        public MailServerOptions(string serveradress, int port, bool ssl, bool starttls)
            : this(serveradress, port, ssl ? VerschluesselungsTyp.SSL : starttls ? VerschluesselungsTyp.Starttls : VerschluesselungsTyp.Keine, TimeSpan.Zero, TimeSpan.Zero)
        {
        }

        public string Serveradress { get; }

        public int Port { get; }

        public VerschluesselungsTyp VerschluesselungsTyp { get; }

        public TimeSpan SendTimeout { get; }

        public TimeSpan ReceiveTimeout { get; }
    }
}
