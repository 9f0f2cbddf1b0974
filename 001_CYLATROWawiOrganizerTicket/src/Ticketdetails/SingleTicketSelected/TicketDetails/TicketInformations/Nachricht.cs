/*
 * Carries a message's creation date and its sender's mail address, which is null when the source
 * message has no sender reply channel.
 */
using System;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;

internal sealed class Nachricht
{
    public Nachricht(DateTime erstelldatum, string? absenderMailAdresse)
    {
        Erstelldatum = erstelldatum;
        AbsenderMailAdresse = absenderMailAdresse;
    }

    public DateTime Erstelldatum { get; }

    public string? AbsenderMailAdresse { get; }
}
