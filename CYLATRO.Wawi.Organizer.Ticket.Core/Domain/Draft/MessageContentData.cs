using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft
{
    /// <summary>What the answer editor opens with: the user's stored draft, if any, and the message answered.</summary>
    public sealed class MessageContentData
    {
        public MessageContentData(MessageDraft draft, TicketdetailsNachrichtMitInhalt nachricht)
        {
            Draft = draft;
            Nachricht = nachricht;
        }

        public MessageDraft Draft { get; }

        public TicketdetailsNachrichtMitInhalt Nachricht { get; }
    }
}
