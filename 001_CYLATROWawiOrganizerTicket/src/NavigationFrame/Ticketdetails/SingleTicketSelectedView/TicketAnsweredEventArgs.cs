/*
 * Event data for answered tickets: the set of affected tickets and a SyncContentsToDraft flag,
 * both fixed at construction.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView
{
    internal class TicketAnsweredEventArgs
    {
        public TicketAnsweredEventArgs(ISet<TicketForUi> tickets, bool syncContentsToDraft)
        {
            Tickets = tickets;
            SyncContentsToDraft = syncContentsToDraft;
        }

        public ISet<TicketForUi> Tickets { get; }

        public bool SyncContentsToDraft { get; }
    }
}
