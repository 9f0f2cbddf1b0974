/*
 * Wraps a read-only collection of recognized contact entries. The constructor passes the
 * collection in unchanged, and a get-only property exposes it.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.Events;

public sealed class KontaktErkanntMessage
{
    public KontaktErkanntMessage(IReadOnlyCollection<ErkannterKontakt> ticketsMitKunden)
    {
        TicketsMitKunden = ticketsMitKunden;
    }
    public IReadOnlyCollection<ErkannterKontakt> TicketsMitKunden { get; }
}
