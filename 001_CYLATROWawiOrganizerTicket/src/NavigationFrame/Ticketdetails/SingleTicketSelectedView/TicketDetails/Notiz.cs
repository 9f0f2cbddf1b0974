/*
 * Holds the creation date, creator and attachment flag of a note as read-only values set once in
 * the constructor.
 */
using System;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
    internal class Notiz
    {
        public Notiz(DateTime erstelldatum, Benutzer ersteller, bool hatAnhaenge)
        {
            Erstelldatum = erstelldatum;
            Ersteller = ersteller;
            HatAnhaenge = hatAnhaenge;
        }

        public DateTime Erstelldatum { get; }

        public Benutzer Ersteller { get; }

        public bool HatAnhaenge { get; }
    }
}
