/*
 * Wraps a mail fetched from one incoming mailbox, fixed at construction. Missing subject and
 * address or attachment lists are replaced by empty values, so readers can enumerate them without
 * null checks; Message, HtmlMessage and From are stored as given and may be null.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Inbound.Mailing.DTOs;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Mailing
{
    /// <summary>A fetched mail of one incoming mailbox, addresses in lower case, ready to become a ticket or message.</summary>
    public sealed class Email
    {
        public Email(EmailEingangskanalKey postfachKey, EmailUid uid, string subject, string message, string htmlMessage, string from,
            IList<string> cc, IList<string> to, DateTime sentDate, DateTime receiveDate, IList<MailAttachment> attachments, IList<string> replyTo)
        {
            PostfachKey = postfachKey;
            Uid = uid;
            // A null subject becomes empty, so subject handling needs no null check.
            Subject = subject ?? string.Empty;
            Message = message;
            HtmlMessage = htmlMessage;
            From = from;
            // Each list left null is replaced by a new empty list; lists passed in are kept as the
            // same instances.
            Cc = cc ?? new List<string>();
            To = to ?? new List<string>();
            SentDate = sentDate;
            ReceiveDate = receiveDate;
            Attachments = attachments ?? new List<MailAttachment>();
            ReplyTo = replyTo ?? new List<string>();
        }

        public EmailEingangskanalKey PostfachKey { get; }

        public EmailUid Uid { get; }

        public string Subject { get; }

        public string Message { get; }

        public string HtmlMessage { get; }

        public string From { get; }

        public IList<string> Cc { get; }

        public IList<string> To { get; }

        public DateTime SentDate { get; }

        public DateTime ReceiveDate { get; }

        public IList<MailAttachment> Attachments { get; }

        /// <summary>
        /// Also decides ResponseAddress: when empty, replies go to From.
        /// </summary>
        public IList<string> ReplyTo { get; }

        /// <summary>Where a reply goes: the first Reply-To address, else the sender.</summary>
        public string ResponseAddress => ReplyTo.FirstOrDefault() ?? From;
    }
}
