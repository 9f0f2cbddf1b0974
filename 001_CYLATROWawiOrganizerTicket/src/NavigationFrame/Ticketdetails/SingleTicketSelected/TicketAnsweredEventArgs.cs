/*
 * Event data holding a set of tickets and a draft-sync flag. Both are set once in the constructor,
 * and the set reference is stored exactly as passed.
 */
using System.Collections.Generic;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected;
internal sealed class TicketAnsweredEventArgs : System.EventArgs
{
    public TicketAnsweredEventArgs(
        ISet<TicketForUi> tickets,
        bool syncContentsToDraft)
    {
        Tickets = tickets;
        SyncContentsToDraft = syncContentsToDraft;
    }

    public ISet<TicketForUi> Tickets { get; }

    public bool SyncContentsToDraft { get; }
}
