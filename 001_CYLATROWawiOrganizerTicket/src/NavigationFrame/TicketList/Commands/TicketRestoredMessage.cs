/*
 * Message carrying the restored ticket entities. The list is kept as passed, not copied, so
 * changes to it remain visible.
 */
using System.Collections.Generic;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;

internal sealed class TicketRestoredMessage
{
    public TicketRestoredMessage(IList<TicketlisteEntity> restoredTickets)
    {
        RestoredTickets = restoredTickets;
    }

    public IList<TicketlisteEntity> RestoredTickets { get; }
}
