/*
 * Event payload that carries the set of answered tickets and a flag telling receivers whether to
 * sync contents to the draft.
 */
using System;
using System.Collections.Generic;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected
{
    internal sealed class TicketAnsweredEventArgs : EventArgs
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
