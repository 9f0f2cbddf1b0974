/*
 * Collects what one mail answer to a ticket needs, in two steps. The constructor fixes the ticket,
 * outgoing mailbox, subject, sender, receivers and matching incoming mailbox. WithMessage later
 * adds the text, HTML, files, writer and stored sender address. Until WithMessage runs, those
 * later properties are null, except Attachments, which starts as an empty array.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>An answer by mail to one ticket: mailbox, subject, sender and receivers, and once built its text, files and writer.</summary>
    public sealed class TicketResponseData
    {
        /// <summary>
        /// The three lists are kept as references, not copied, so later changes the caller makes to
        /// them show in this object.
        /// </summary>
        public TicketResponseData(TicketKey ticketKey, AusgangskanalKey ausgangskanalKey, MessageSubject subject, ResponseChannel absender,
            List<ResponseChannel> ccChannels, List<ResponseChannel> bccChannels, List<ResponseChannel> responseChannels, EmailEingangskanalKey matchingImapEingangskanalKey)
        {
            TicketKey = ticketKey;
            AusgangskanalKey = ausgangskanalKey;
            Subject = subject;
            Absender = absender;
            CcChannels = ccChannels;
            BccChannels = bccChannels;
            ResponseChannels = responseChannels;
            MatchingImapEingangskanalKey = matchingImapEingangskanalKey;
        }

        public TicketKey TicketKey { get; }

        public AusgangskanalKey AusgangskanalKey { get; }

        public MessageSubject Subject { get; }

        /// <summary>The sending mailbox's address.</summary>
        public ResponseChannel Absender { get; }

        public List<ResponseChannel> CcChannels { get; }

        public List<ResponseChannel> BccChannels { get; }

        /// <summary>The receivers.</summary>
        public List<ResponseChannel> ResponseChannels { get; }

        /// <summary>The incoming mailbox the answer belongs to (replies come back there); null when none matches.</summary>
        public EmailEingangskanalKey MatchingImapEingangskanalKey { get; }

        public string PlainTextContent { get; private set; }

        public string HtmlContent { get; private set; }

        public IReadOnlyList<AttachmentFile> Attachments { get; private set; } = Array.Empty<AttachmentFile>();

        public User Creator { get; private set; }

        /// <summary>The sending mailbox's address as stored.</summary>
        public string AbsenderMailadresse { get; private set; }

        /// <summary>
        /// Writes the message part onto this same instance and returns it, so the call can be
        /// chained. Calling it again replaces the earlier values. Being internal, it can only be
        /// called from within this assembly.
        /// </summary>
        internal TicketResponseData WithMessage(string plainTextContent, string htmlContent, IReadOnlyList<AttachmentFile> attachments, User creator, string absenderMailadresse)
        {
            PlainTextContent = plainTextContent;
            HtmlContent = htmlContent;
            // A null file list becomes an empty array, so readers can enumerate Attachments
            // without a null check.
            Attachments = attachments ?? Array.Empty<AttachmentFile>();
            Creator = creator;
            AbsenderMailadresse = absenderMailadresse;
            return this;
        }
    }
}
