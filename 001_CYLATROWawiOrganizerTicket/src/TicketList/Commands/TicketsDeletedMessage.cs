/*
 * Message carrying the ticket list entries that were deleted. It keeps a reference to the list it
 * is given.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands
{
    internal sealed class TicketsDeletedMessage
    {
        public TicketsDeletedMessage(IList<TicketlisteEntity> deletedTickets)
        {
            DeletedTickets = deletedTickets;
        }

        public IList<TicketlisteEntity> DeletedTickets { get; }
    }
}
