/*
 * Holds an immutable snapshot of the selected ticket for composing a reply. The constructor stores
 * the key, unique id, subject, newest incoming message, creation flag, mail address model and
 * customer key. The computed properties read the outgoing channel, sender address and reply-to
 * addresses from that stored message, so NeuesteEingehendeNachricht must be non-null whenever one
 * of them is read.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.TicketMailadresses;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage
{
    internal sealed class CreateMessageModel
    {
        public CreateMessageModel(TicketKey key,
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

        public TicketdetailsNachricht NeuesteEingehendeNachricht { get; }
        public TicketMailadressesModel MailAdressesModel { get; }
        public KundeKey KundeKey { get; }
        public AusgangskanalKey AusgangskanalKey => NeuesteEingehendeNachricht.EmailAusgangskanalKey;
        /// <summary>
        /// Yields null when the message has no AbsenderAntwortkanal.
        /// </summary>
        public string AbsenderAdresseDerNeuestenEingehendenNachricht => NeuesteEingehendeNachricht.AbsenderAntwortkanal
            ?.ResponseAddress;

        /// <summary>
        /// Builds a new list on every read, in the order of AntwortAnResponseChannel;
        /// PreSelectedResponseChannelFinder looks only at its first entry.
        /// </summary>
        public List<string> AntwortAnAdressenDerNeuestenEingehendenNachricht => NeuesteEingehendeNachricht
            .AntwortAnResponseChannel.Select(x => x.ResponseAddress).ToList();
    }
}
