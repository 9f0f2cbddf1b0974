/*
 * Holds what is needed to start a reply on one ticket. The ticket's identity, subject, creator
 * flag and mail address model are fixed at construction. The outgoing channel and the sender and
 * reply-to addresses are not stored; they are read from the newest incoming message on every
 * access.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateMessage
{
    internal sealed class CreateMessageModel
    {
        public CreateMessageModel(TicketKey key, string uniqueId, string betreff, TicketdetailsNachricht neuesteEingehendeNachricht,
                                  bool vomBenutzerErstellt, TicketMailadressesModel mailAdressesModel)
        {
            Key = key;
            UniqueId = uniqueId;
            Betreff = betreff;
            NeuesteEingehendeNachricht = neuesteEingehendeNachricht;
            VomBenutzerErstellt = vomBenutzerErstellt;
            MailAdressesModel = mailAdressesModel;
        }

        public TicketKey Key { get; }

        public string UniqueId { get; }

        public string Betreff { get; }
        
        public AusgangskanalKey AusgangskanalKey => NeuesteEingehendeNachricht.EmailAusgangskanalKey;

        /// <summary>
        /// Null when the newest incoming message has no sender response channel, because the
        /// null-conditional yields null instead of throwing.
        /// </summary>
        public string AbsenderAdresseDerNeuestenEingehendenNachricht => NeuesteEingehendeNachricht.AbsenderAntwortkanal?.ResponseAddress;
        /// <summary>
        /// Builds a new list on every read, with one address per reply-to channel in channel order,
        /// and is empty when there are none.
        /// </summary>
        public List<string> AntwortAnAdressenDerNeuestenEingehendenNachricht => NeuesteEingehendeNachricht.AntwortAnResponseChannel.Select(x => x.ResponseAddress).ToList();
        public bool VomBenutzerErstellt { get; }
        public TicketdetailsNachricht NeuesteEingehendeNachricht { get; }
        public TicketMailadressesModel MailAdressesModel { get; }
    }
}
