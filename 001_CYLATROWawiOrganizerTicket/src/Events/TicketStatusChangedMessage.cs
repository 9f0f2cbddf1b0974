/*
 * Message pairing a set of ticket keys with a status key and a status name. The constructor
 * parameter named ticket is the set stored in TicketKeys, and nothing checks that the name matches
 * the key.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.Events;

internal sealed class TicketStatusChangedMessage
{
    public TicketStatusChangedMessage(ISet<TicketKey> ticket, StatusKey statusKey, string statusName)
    {
        TicketKeys = ticket;
        StatusKey  = statusKey;
        StatusName = statusName;
    }

    public ISet<TicketKey> TicketKeys { get; }
    public StatusKey StatusKey { get; }
    public string StatusName { get; }
}
