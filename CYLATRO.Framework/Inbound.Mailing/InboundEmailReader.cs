/*
 * Parses raw messages with MimeKit into InboundEmail objects for the IMAP and POP3 fetchers. Read
 * builds a full mail with addresses, both bodies, dates and attachments. ReadHeader parses only a
 * header block and fills the sender, subject and dates. Both take the sent date from the Date
 * header and the receive date from the first Received header, falling back in turn.
 */
using CYLATRO.Inbound.Mailing.DTOs;
using MimeKit;
using MimeKit.Utils;

namespace CYLATRO.Inbound.Mailing
{
    /// <summary>Turns the raw message (or header block) a server returns into an <see cref="InboundEmail"/>.</summary>
    internal static class InboundEmailReader
    {
        internal static InboundEmail Read(string uid, byte[] eml)
        {
            using var stream = new MemoryStream(eml);
            var message = MimeMessage.Load(stream);
            // A part counts as an attachment when it is marked as one, or when it carries a
            // content id and is not text. This picks up embedded images but leaves the text and
            // HTML bodies out.
            var attachments = message.BodyParts.OfType<MimePart>()
                .Where(part => part.IsAttachment || (!string.IsNullOrEmpty(part.ContentId) && part is not TextPart))
                .Select(ToAttachment)
                .ToList();
            return new InboundEmail
            {
                Uid = uid,
                From = message.From.Mailboxes.Select(ToAdress).FirstOrDefault(),
                To = message.To.Mailboxes.Select(ToAdress).ToList(),
                Cc = message.Cc.Mailboxes.Select(ToAdress).ToList(),
                ReplyTo = message.ReplyTo.Mailboxes.Select(ToAdress).ToList(),
                Subject = message.Subject,
                Message = message.TextBody,
                HtmlMessage = message.HtmlBody,
                SentDate = SentDate(message.Headers),
                ReceiveDate = ReceiveDate(message.Headers),
                MailAttachments = attachments,
            };
        }

        internal static InboundEmail ReadHeader(string uid, byte[] headerBlock)
        {
            using var stream = new MemoryStream(headerBlock);
            var headers = HeaderList.Load(stream);
            // A missing or unparsable From header leaves from null, so From ends up null instead
            // of throwing.
            InternetAddressList.TryParse(headers[HeaderId.From] ?? string.Empty, out var from);
            return new InboundEmail
            {
                Uid = uid,
                From = from?.Mailboxes.Select(ToAdress).FirstOrDefault(),
                Subject = headers[HeaderId.Subject],
                SentDate = SentDate(headers),
                ReceiveDate = ReceiveDate(headers),
            };
        }

        /// <summary>
        /// Without a parsable Date header the current local time is used; parsed dates are
        /// converted to local time.
        /// </summary>
        private static DateTime SentDate(HeaderList headers) =>
            DateUtils.TryParse(headers[HeaderId.Date] ?? string.Empty, out var date) ? date.LocalDateTime : DateTime.Now;

        /// <summary>The date the topmost Received header ends with; the sent date when there is none.</summary>
        private static DateTime ReceiveDate(HeaderList headers)
        {
            // The indexer yields the first Received header, i.e. the topmost one. Its date follows
            // the last ';', as in "from a by b; <date>".
            var received = headers[HeaderId.Received];
            var separator = received?.LastIndexOf(';') ?? -1;
            return separator >= 0 && DateUtils.TryParse(received.Substring(separator + 1).Trim(), out var date)
                ? date.LocalDateTime
                : SentDate(headers);
        }

        private static MailAdress ToAdress(MailboxAddress address) => new MailAdress(address.Address, address.Name);

        private static MailAttachment ToAttachment(MimePart part)
        {
            using var content = new MemoryStream();
            // Content can be null; the attachment then gets an empty byte array.
            part.Content?.DecodeTo(content);
            // The name falls back to the content id, then to a fixed name. IsInline is true for
            // parts taken only for their content id.
            return new MailAttachment(part.FileName ?? part.ContentId ?? "attachment", content.ToArray(), part.ContentId, !part.IsAttachment);
        }
    }
}
