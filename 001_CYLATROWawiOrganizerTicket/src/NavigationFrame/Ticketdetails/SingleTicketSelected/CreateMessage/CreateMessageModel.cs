/*
 * Holds the fixed data needed to start a reply to a ticket: the ticket key, unique id, subject,
 * newest incoming message, whether a user created the ticket, the mail addresses model and the
 * customer key. The last three properties are not stored but are read from the newest incoming
 * message on each access.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared;
using System.Collections.Generic;
using System.Linq;
using ResponseChannel = CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket.ResponseChannel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage
{
    internal sealed class CreateMessageModel
    {
        public CreateMessageModel(
            TicketKey key,
            string uniqueId,
            string betreff,
            TicketdetailsNachricht neuesteEingehendeNachricht,
            bool vomBenutzerErstellt,
            TicketMailadressesModel mailAdressesModel,
            KundeKey kundeKey)
        {
            Key = key;
            UniqueId = uniqueId;
            Betreff = betreff;
            NeuesteEingehendeNachricht = neuesteEingehendeNachricht;
            VomBenutzerErstellt = vomBenutzerErstellt;
            MailAdressesModel = mailAdressesModel;
            KundeKey = kundeKey;
        }

        public TicketKey Key { get; }

        public string UniqueId { get; }

        public string Betreff { get; }

        public bool VomBenutzerErstellt { get; }

        /// <summary>
        /// Must not be null, because the three derived properties below dereference it without a
        /// check.
        /// </summary>
        public TicketdetailsNachricht NeuesteEingehendeNachricht { get; }

        public TicketMailadressesModel MailAdressesModel { get; }

        public KundeKey KundeKey { get; }

        public AusgangskanalKey AusgangskanalKey => NeuesteEingehendeNachricht.EmailAusgangskanalKey;

        /// <summary>
        /// Null when the message has no sender response channel.
        /// </summary>
        public string AbsenderAdresseDerNeuestenEingehendenNachricht => NeuesteEingehendeNachricht.AbsenderAntwortkanal?.ResponseAddress;

        /// <summary>
        /// Builds a new list on every access, one address per reply-to channel, in the message's
        /// order.
        /// </summary>
        public List<string> AntwortAnAdressenDerNeuestenEingehendenNachricht =>
            NeuesteEingehendeNachricht.AntwortAnResponseChannel.Select(x => x.ResponseAddress).ToList();
    }
}
