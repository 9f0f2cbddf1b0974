/*
 * Immutable message carrying exactly one TicketKey. The constructor sets it once and a get-only
 * property exposes it.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Events;

internal sealed class ShowEmbeddedImagesChangedForTicketMessage
{
    internal ShowEmbeddedImagesChangedForTicketMessage(
        TicketKey ticketKey)
    {
        TicketKey = ticketKey;
    }

    internal TicketKey TicketKey { get; }
}
