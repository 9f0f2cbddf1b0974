/*
 * Holds one unsent mail answer as DraftService loads and saves it: mailbox key, subject, HTML
 * text, reply address, cc and bcc addresses, and files, all set once in the constructor.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft
{
    /// <summary>An unsent answer by mail: mailbox, subject, text, receivers and files.</summary>
    public sealed class MessageDraft : TicketItemDraftBase
    {
        /// <summary>
        /// A null key gives the base Identifier 0, so the draft counts as never stored and
        /// DraftService's delete skips it.
        /// </summary>
        public MessageDraft(MessageDraftKey key, TicketKey ticketKey, AusgangskanalKey ausgangskanalKey, string subject, string htmlContent,
            ResponseChannel responseChannel, List<ResponseChannel> ccChannels, List<ResponseChannel> bccChannels, List<MessageDraftAttachment> attachments)
            : base(key?.Identifier ?? 0, ticketKey, htmlContent)
        {
            Key = key;
            AusgangskanalKey = ausgangskanalKey;
            Subject = subject;
            ResponseChannel = responseChannel;
            CcChannels = ccChannels;
            BccChannels = bccChannels;
            Attachments = attachments;
        }

        public MessageDraftKey Key { get; }

        public AusgangskanalKey AusgangskanalKey { get; }

        public string Subject { get; }

        public ResponseChannel ResponseChannel { get; }

        public List<ResponseChannel> CcChannels { get; }

        public List<ResponseChannel> BccChannels { get; }

        public List<MessageDraftAttachment> Attachments { get; }
    }
}
