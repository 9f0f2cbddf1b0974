/*
 * Message carrying the ticket list entries that were restored. It keeps a reference to the list it
 * is given.
 */
using System.Collections.Generic;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands
{
    internal sealed class TicketRestoredMessage
    {
        public TicketRestoredMessage(IList<TicketlisteEntity> restoredTickets)
        {
            RestoredTickets = restoredTickets;
        }

        public IList<TicketlisteEntity> RestoredTickets { get; }
    }
}
