/*
 * Pairs a group's display text with its hexadecimal colour so the ticket information area can show
 * the ticket's groups as coloured labels.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Gruppen;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;

internal sealed class Gruppe
{
    public Gruppe(string text, HexadecimalColor farbe)
    {
        Text = text;
        Farbe = farbe;
    }

    public string Text { get; }

    public HexadecimalColor Farbe { get; }
}
