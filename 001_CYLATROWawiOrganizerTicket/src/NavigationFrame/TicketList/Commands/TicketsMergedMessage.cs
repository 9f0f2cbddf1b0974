/*
 * Message naming the destination ticket and the ticket keys merged into it. The key list is stored
 * as passed, not copied.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;

internal sealed class TicketsMergedMessage
{
    public TicketsMergedMessage(
        TicketKey destinationTicket,
        IList<TicketKey> ticketsToMerge)
    {
        DestinationTicket = destinationTicket;
        TicketsToMerge = ticketsToMerge;
    }

    public TicketKey DestinationTicket { get; }

    public IList<TicketKey> TicketsToMerge { get; }
}
