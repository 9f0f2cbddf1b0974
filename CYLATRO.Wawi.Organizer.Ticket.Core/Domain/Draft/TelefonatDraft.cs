/*
 * One unsent phone call on a ticket, with its HTML text, phone number, direction and files, set
 * once in the constructor. DraftService stores the direction as its int value in nRichtung.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft
{
    /// <summary>An unsaved phone call with its number, direction and files.</summary>
    public sealed class TelefonatDraft : TicketItemDraftBase
    {
        /// <summary>
        /// Without a key the base Identifier is 0, so the call counts as not stored.
        /// </summary>
        public TelefonatDraft(TelefonatDraftKey key, TicketKey ticketKey, string htmlContent, string telephoneNumber, MessageDirection direction,
            List<TelefonatDraftAttachment> attachments)
            : base(key?.Identifier ?? 0, ticketKey, htmlContent)
        {
            Key = key;
            TelephoneNumber = telephoneNumber;
            Direction = direction;
            Attachments = attachments;
        }

        public TelefonatDraftKey Key { get; }

        public string TelephoneNumber { get; }

        public MessageDirection Direction { get; }

        public List<TelefonatDraftAttachment> Attachments { get; }
    }
}
