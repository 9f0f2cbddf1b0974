/*
 * Public event arguments with an internal constructor, so only this assembly creates them. The
 * property named TicketKeys holds ticket list entities, not keys.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using System;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.Events;
#nullable enable
public sealed class TicketSelectionChangedEventArgs : EventArgs
{
    internal TicketSelectionChangedEventArgs(ISet<TicketlisteEntity> ticketKeys)
    {
        TicketKeys = ticketKeys;
    }

    public ISet<TicketlisteEntity> TicketKeys { get; }
}
#nullable restore
