/*
 * Message pairing a set of ticket keys with a nullable User. A null NeuerBearbeiter is allowed by
 * the annotations, so receivers must handle a ticket set that has no new user.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.Events;
#nullable enable
public sealed class TicketBearbeiterChangedMessage
{
    public TicketBearbeiterChangedMessage(
        ISet<TicketKey> ticketKeys,
        User?   neuerBearbeiter)
    {
        TicketKeys  = ticketKeys;
        NeuerBearbeiter = neuerBearbeiter;
    }

    public ISet<TicketKey> TicketKeys { get; }
    public User? NeuerBearbeiter { get; }
}
#nullable restore
