/*
 * Message carrying the deleted ticket entities. The list is kept as passed, not copied, so changes
 * to it remain visible.
 */
using System.Collections.Generic;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;

internal sealed class TicketsDeletedMessage
{
    public TicketsDeletedMessage(IList<TicketlisteEntity> deletedTickets)
    {
        DeletedTickets = deletedTickets;
    }

    public IList<TicketlisteEntity> DeletedTickets { get; }
}
