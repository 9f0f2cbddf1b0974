/*
 * Message carrying a set of ticket aggregates. It is stored as the same instance passed to the
 * constructor.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.Events;
#nullable enable
public sealed class TicketsChangedCompletelyMessage
{
    public TicketsChangedCompletelyMessage(ISet<TicketAggregate> tickets)
    {
        Tickets = tickets;
    }

    public ISet<TicketAggregate> Tickets { get; }
}
#nullable restore
