namespace CYLATRO.Inbound.Mailing.DTOs
{
    /// <summary>A received mail as read from an IMAP or POP3 server; <see cref="Uid"/> is the server's UID as text.</summary>
    public sealed class InboundEmail
    {
        public string Uid { get; init; }

        public MailAdress From { get; init; }

        public IList<MailAdress> To { get; init; } = new List<MailAdress>();

        public IList<MailAdress> Cc { get; init; } = new List<MailAdress>();

        public IList<MailAdress> ReplyTo { get; init; } = new List<MailAdress>();

        public string Subject { get; init; }

        /// <summary>Plain-text body.</summary>
        public string Message { get; init; }

        public string HtmlMessage { get; init; }

        public DateTime SentDate { get; init; }

        public DateTime ReceiveDate { get; init; }

        public IList<MailAttachment> MailAttachments { get; init; } = new List<MailAttachment>();
    }
}
