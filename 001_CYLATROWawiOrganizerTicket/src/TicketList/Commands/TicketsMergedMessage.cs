/*
 * Message describing a merge: the key of the ticket that receives the merge and the keys of the
 * tickets to merge into it. Both values are stored as given.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands
{
    internal sealed class TicketsMergedMessage
    {
        public TicketsMergedMessage(TicketKey destinationTicket, IList<TicketKey> ticketsToMerge)
        {
            DestinationTicket = destinationTicket;
            TicketsToMerge = ticketsToMerge;
        }

        public TicketKey DestinationTicket { get; }

        public IList<TicketKey> TicketsToMerge { get; }
    }
}
