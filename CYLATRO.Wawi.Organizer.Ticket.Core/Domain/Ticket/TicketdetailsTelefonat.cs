/*
 * Immutable history entry of a phone call: author, time, direction (the same MessageDirection that
 * messages use), phone number, key and whether files are attached. The call's text and files are
 * not held here; TicketdetailsTelefonatMitInhalt pairs this entry with them.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A phone call of a ticket's history; its text is loaded on demand.</summary>
    public sealed class TicketdetailsTelefonat
    {
        /// <summary>
        /// Every value is assigned here once; the properties have no setters.
        /// </summary>
        public TicketdetailsTelefonat(ErstellerDataForUi ersteller, DateTime erstelldatum, MessageDirection richtung, string telefonnummer, bool hatAnhaenge,
            TelefonatKey key)
        {
            Ersteller = ersteller;
            Erstelldatum = erstelldatum;
            Richtung = richtung;
            Telefonnummer = telefonnummer;
            HatAnhaenge = hatAnhaenge;
            Key = key;
        }

        public ErstellerDataForUi Ersteller { get; }

        public DateTime Erstelldatum { get; }

        public MessageDirection Richtung { get; }

        public string Telefonnummer { get; }

        public bool HatAnhaenge { get; }

        public TelefonatKey Key { get; }
    }
}
