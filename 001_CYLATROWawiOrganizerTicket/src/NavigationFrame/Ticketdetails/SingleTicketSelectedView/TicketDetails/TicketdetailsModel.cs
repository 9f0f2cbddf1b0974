/*
 * Holds the details of one ticket: key, priority, status, editor and either a customer with recent
 * customer data, a supplier, or neither, depending on the constructor used. Each constructor
 * copies the passed message, note, call and group collections into private lists, so later changes
 * to the caller's collections do not reach this model. Messages, calls and notes can still be
 * appended afterwards, but groups cannot. Every collection getter returns a fresh copy, so callers
 * cannot change the lists and do not see later additions through an earlier result.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
    internal sealed class TicketdetailsModel
    {
        private readonly List<TicketdetailsNachricht> _nachrichten = new List<TicketdetailsNachricht>();
        private readonly List<TicketdetailsNotiz> _notizen = new List<TicketdetailsNotiz>();
        private readonly List<TicketdetailsTelefonat> _telefonate = new List<TicketdetailsTelefonat>();
        private readonly List<TicketdetailsLabel> _gruppen = new List<TicketdetailsLabel>();

        /// <summary>
        /// Variant without customer or supplier: Kunde, TicketRecentCustomerData and Lieferant stay
        /// null. A null collection argument makes AddRange throw ArgumentNullException.
        /// </summary>
        public TicketdetailsModel(TicketKey key, TicketPriority prioritaet, StatusKey status, string uniqueId, IReadOnlyCollection<TicketdetailsNachricht> nachrichten, IReadOnlyCollection<TicketdetailsNotiz> notizen, IReadOnlyCollection<TicketdetailsTelefonat> telefonate, IReadOnlyCollection<TicketdetailsLabel> gruppen, Benutzer bearbeiter, bool istVonBenutzerErstellt)
        {
            UniqueId = uniqueId;

            _nachrichten.AddRange(nachrichten);
            _notizen.AddRange(notizen);
            _telefonate.AddRange(telefonate);
            _gruppen.AddRange(gruppen);

            Key = key;
            Prioritaet = prioritaet;
            Status = status;

            Bearbeiter = bearbeiter;

            IstVonBenutzerErstellt = istVonBenutzerErstellt;
        }

        /// <summary>
        /// Supplier variant: Kunde and TicketRecentCustomerData stay null.
        /// </summary>
        public TicketdetailsModel(TicketKey key, TicketPriority prioritaet, StatusKey status, string uniqueId, IReadOnlyCollection<TicketdetailsNachricht> nachrichten, IReadOnlyCollection<TicketdetailsNotiz> notizen, IReadOnlyCollection<TicketdetailsTelefonat> telefonate, IReadOnlyCollection<TicketdetailsLabel> gruppen, Benutzer bearbeiter, LieferantModel lieferant, bool istVonBenutzerErstellt)
        {
            UniqueId = uniqueId;

            _nachrichten.AddRange(nachrichten);
            _notizen.AddRange(notizen);
            _telefonate.AddRange(telefonate);
            _gruppen.AddRange(gruppen);

            Key = key;
            Prioritaet = prioritaet;
            Status = status;

            Bearbeiter = bearbeiter;
            Lieferant = lieferant;

            IstVonBenutzerErstellt = istVonBenutzerErstellt;
        }

        /// <summary>
        /// Customer variant: Lieferant stays null.
        /// </summary>
        public TicketdetailsModel(TicketKey key, TicketPriority prioritaet, StatusKey status, string uniqueId, IReadOnlyCollection<TicketdetailsNachricht> nachrichten, IReadOnlyCollection<TicketdetailsNotiz> notizen, IReadOnlyCollection<TicketdetailsTelefonat> telefonate, IReadOnlyCollection<TicketdetailsLabel> gruppen, Benutzer bearbeiter, CustomerModel kunde, TicketdetailsRecentCustomerData ticketRecentCustomerData, bool istVonBenutzerErstellt)
        {
            UniqueId = uniqueId;

            _nachrichten.AddRange(nachrichten);
            _notizen.AddRange(notizen);
            _telefonate.AddRange(telefonate);
            _gruppen.AddRange(gruppen);

            Key = key;
            Prioritaet = prioritaet;
            Status = status;

            Bearbeiter = bearbeiter;
            Kunde = kunde;
            TicketRecentCustomerData = ticketRecentCustomerData;

            IstVonBenutzerErstellt = istVonBenutzerErstellt;
        }

        /// <summary>
        /// Appends without checking for duplicates or null. A copy taken earlier through
        /// Nachrichten does not include the new item.
        /// </summary>
        internal void AddNachricht(TicketdetailsNachricht nachricht)
        {
            _nachrichten.Add(nachricht);
        }

        /// <summary>
        /// Works like AddNachricht, for calls.
        /// </summary>
        internal void AddTelefonat(TicketdetailsTelefonat telefonat)
        {
            _telefonate.Add(telefonat);
        }

        /// <summary>
        /// Works like AddNachricht, for notes.
        /// </summary>
        internal void AddNotiz(TicketdetailsNotiz notiz)
        {
            _notizen.Add(notiz);
        }

        public string UniqueId { get; }

        /// <summary>
        /// Each read builds a new list, so repeated reads return distinct instances and copying
        /// cost grows with the count.
        /// </summary>
        public IReadOnlyCollection<TicketdetailsNachricht> Nachrichten => new List<TicketdetailsNachricht>(_nachrichten);

        public IReadOnlyCollection<TicketdetailsNotiz> Notizen => new List<TicketdetailsNotiz>(_notizen);

        public IReadOnlyCollection<TicketdetailsTelefonat> Telefonate => new List<TicketdetailsTelefonat>(_telefonate);

        public TicketKey Key { get; }

        public IReadOnlyCollection<TicketdetailsLabel> Gruppen => new List<TicketdetailsLabel>(_gruppen);

        /// <summary>
        /// True only when a Bearbeiter was passed; the factory passes null when the ticket has
        /// none.
        /// </summary>
        public bool HatBearbeiter => Bearbeiter != null;

        public Benutzer Bearbeiter { get; }

        public bool IstVonBenutzerErstellt { get; }

        public TicketPriority Prioritaet { get; }

        public StatusKey Status { get; }

        public CustomerModel Kunde { get; }

        public TicketdetailsRecentCustomerData TicketRecentCustomerData { get; }

        public LieferantModel Lieferant { get; }
    }
}
