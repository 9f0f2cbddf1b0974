/*
 * Event arguments pairing a set of ticket keys with an origin value. Both are stored as passed at
 * construction and only read afterwards, so later changes the sender makes to the set show through
 * here.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using System;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.Events;

#nullable enable
internal sealed class TicketAnsprechpartnerChangedEventArgs : EventArgs
{
    internal TicketAnsprechpartnerChangedEventArgs(
        ISet<TicketKey>                      ticketKeys,
        TicketAnsprechpartnerChangedEventUrsprung ursprung)
    {
        TicketKeys = ticketKeys;
        Ursprung   = ursprung;
    }

    public ISet<TicketKey> TicketKeys { get; }
    public TicketAnsprechpartnerChangedEventUrsprung Ursprung { get; }
}
#nullable restore
