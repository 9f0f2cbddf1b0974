namespace CYLATRO.Mailing
{
    public static class ProtocolExtensions
    {
        /// <summary>IMAP and POP3 fetch mail.</summary>
        public static bool IsReceiveProtocol(this Protocol protocol) => protocol is Protocol.Imap or Protocol.Pop3;

        /// <summary>SMTP sends mail.</summary>
        public static bool IsSendProtocol(this Protocol protocol) => protocol == Protocol.Smtp;
    }
}
