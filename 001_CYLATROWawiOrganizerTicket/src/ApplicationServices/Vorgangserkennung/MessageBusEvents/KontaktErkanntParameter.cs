/*
 * Carries a ticket key plus either a customer key or a supplier key; each constructor sets just
 * one of them.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Vorgangserkennung.MessageBusEvents
{
    public class KontaktErkanntParameter
    {
        public KontaktErkanntParameter(TicketKey ticket, KundeKey kunde)
        {
            Ticket = ticket;
            Kunde = kunde;
        }

        public KontaktErkanntParameter(TicketKey ticket, LieferantKey lieferant)
        {
            Ticket = ticket;
            Lieferant = lieferant;
        }

        public TicketKey Ticket { get; }
        /// <summary>
        /// Lieferant keeps its default value when built with a customer key, and Kunde does when
        /// built with a supplier key.
        /// </summary>
        public LieferantKey Lieferant { get; }
        public KundeKey Kunde { get; }
    }
}
