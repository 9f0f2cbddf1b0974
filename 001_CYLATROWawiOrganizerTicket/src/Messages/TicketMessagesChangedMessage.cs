/*
 * Message carrying a set of ticket aggregates whose messages changed. The set reference is stored
 * exactly as passed, not copied.
 */
using System.Collections.Generic;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Messages
{
    internal sealed class TicketMessagesChangedMessage
    {
        public TicketMessagesChangedMessage(ISet<TicketAggregate> tickets)
        {
            Tickets = tickets;
        }

        public ISet<TicketAggregate> Tickets { get; }
    }
}
