/*
 * Message carrying a set of ticket aggregates. It keeps the same set instance that the sender
 * passed in.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.Events;

internal sealed class TicketMessagesChangedMessage
{
    public TicketMessagesChangedMessage(ISet<TicketAggregate> tickets)
    {
        Tickets = tickets;
    }

    public ISet<TicketAggregate> Tickets { get; }
}
