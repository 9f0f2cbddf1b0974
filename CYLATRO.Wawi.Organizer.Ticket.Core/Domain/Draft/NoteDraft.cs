/*
 * One unsent note on a ticket, with its HTML text and files, set once in the constructor.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft
{
    /// <summary>An unsaved note with its files.</summary>
    public sealed class NoteDraft : TicketItemDraftBase
    {
        /// <summary>
        /// A null key gives Identifier 0, which marks the note as not stored.
        /// </summary>
        public NoteDraft(NoteDraftKey key, TicketKey ticketKey, string htmlContent, List<NoteDraftAttachment> attachments)
            : base(key?.Identifier ?? 0, ticketKey, htmlContent)
        {
            Key = key;
            Attachments = attachments;
        }

        public NoteDraftKey Key { get; }

        public List<NoteDraftAttachment> Attachments { get; }
    }
}
