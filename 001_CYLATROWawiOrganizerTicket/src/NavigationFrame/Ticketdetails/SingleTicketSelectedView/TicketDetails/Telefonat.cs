/*
 * Holds the creation date, creator, phone number, direction and attachment flag of a call as
 * read-only values set once in the constructor.
 */
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using System;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
    internal class Telefonat
    {
        /// <summary>
        /// No argument is checked, so a null ersteller or telefonnummer is stored unchanged.
        /// </summary>
        public Telefonat(DateTime erstelldatum, Benutzer ersteller, string telefonnummer, MessageDirection richtung, bool hatAnhaenge)
        {
            Erstelldatum = erstelldatum;
            Telefonnummer = telefonnummer;
            Richtung = richtung;
            HatAnhaenge = hatAnhaenge;
            Ersteller = ersteller;
        }

        public DateTime Erstelldatum { get; }

        public string Telefonnummer { get; }

        public MessageDirection Richtung { get; }

        public Benutzer Ersteller { get; }

        public bool HatAnhaenge { get; }
    }
}
