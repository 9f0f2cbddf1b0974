/*
 * Event payload holding the selected ticket list entities; despite its name, TicketKeys holds
 * entities, not keys.
 */
namespace CYLATRO.Wawi.Organizer.Ticket;

using System;
using System.Collections.Generic;
using Organizer.Ticket.Core.Contracts.Ticketlist;

public sealed class TicketSelectionChangedEventArgs : EventArgs
{
    internal TicketSelectionChangedEventArgs(ISet<TicketlisteEntity> ticketKeys)
    {
        TicketKeys = ticketKeys;
    }

    public ISet<TicketlisteEntity> TicketKeys { get; }
}
