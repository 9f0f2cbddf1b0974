/*
 * Carries a set of TicketKey values together with a CustomerModel and a LieferantModel, all fixed
 * when the constructor runs and exposed only through getter-only properties.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.Messages
{
    public sealed class TicketAnsprechpartnerChangedMessage
    {
        public ISet<TicketKey> TicketKeys { get; }
        public CustomerModel NeuerKunde { get; }
        public LieferantModel NeuerLieferant { get; }

        /// <summary>
        /// The set reference is stored as passed, so later changes the caller makes to that set
        /// show through TicketKeys.
        /// </summary>
        public TicketAnsprechpartnerChangedMessage(ISet<TicketKey> ticketKeys, CustomerModel neuerKunde, LieferantModel neuerLieferant)
        {
            TicketKeys = ticketKeys;
            NeuerKunde = neuerKunde;
            NeuerLieferant = neuerLieferant;
        }
    }
}
