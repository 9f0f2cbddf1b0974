/*
 * Immutable pair of a ResponseChannel and an Erstelldatum timestamp, both set only in the
 * constructor.
 */
using System;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared;

internal class Nachricht
{
    public Nachricht(ResponseChannel responseChannel,
                     DateTime erstelldatum)
    {
        ResponseChannel = responseChannel;
        Erstelldatum = erstelldatum;
    }

    public ResponseChannel ResponseChannel { get; }
    public DateTime Erstelldatum { get; }
}
