/*
 * Event payload for a contact-person change. It carries the affected ticket keys and the origin,
 * both set once by the internal constructor and read-only afterwards.
 */
namespace CYLATRO.Wawi.Organizer.Ticket;

using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using System;
using System.Collections.Generic;

internal sealed class TicketAnsprechpartnerChangedEventArgs : EventArgs
{
    internal TicketAnsprechpartnerChangedEventArgs(ISet<TicketKey> ticketKeys, TicketAnsprechpartnerChangedEventUrsprung ursprung)
    {
        TicketKeys = ticketKeys;
        Ursprung = ursprung;
    }

    public ISet<TicketKey> TicketKeys { get; }
    public TicketAnsprechpartnerChangedEventUrsprung Ursprung { get; }
}
