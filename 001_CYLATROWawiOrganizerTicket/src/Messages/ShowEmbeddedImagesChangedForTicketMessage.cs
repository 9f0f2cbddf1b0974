/*
 * Message that identifies one ticket by its key. The key is fixed at construction and cannot
 * change afterwards.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Messages
{
    internal sealed class ShowEmbeddedImagesChangedForTicketMessage
    {
        internal ShowEmbeddedImagesChangedForTicketMessage(TicketKey ticketKey)
        {
            TicketKey = ticketKey;
        }

        internal TicketKey TicketKey { get; }
    }
}
