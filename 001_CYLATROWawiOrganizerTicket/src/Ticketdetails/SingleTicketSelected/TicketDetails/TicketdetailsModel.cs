/*
 * An in-memory model of one ticket's details. It holds the key, priority, status, unique id,
 * assignee, creator flag, an optional customer or supplier with recent customer data, and the
 * ticket's messages, notes, phone calls and labels. The two shorter constructors chain to the full
 * one. The first passes no supplier, and the second passes a supplier with no customer or recent
 * data. The full constructor copies the four input collections into private lists. The collection
 * properties return a fresh copy on every read. Only the internal Add methods append messages,
 * phone calls and notes, and labels cannot change after construction.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails
{
    using System.Collections.Generic;
    using CYLATRO.Data.Contracts.Keys.Ticketsystem;
    using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

    internal sealed class TicketdetailsModel
    {
        private readonly List<TicketdetailsNachricht> _nachrichten = new List<TicketdetailsNachricht>();
        private readonly List<TicketdetailsNotiz> _notizen = new List<TicketdetailsNotiz>();
        private readonly List<TicketdetailsTelefonat> _telefonate = new List<TicketdetailsTelefonat>();
        private readonly List<TicketdetailsLabel> _gruppen = new List<TicketdetailsLabel>();

        /// <summary>
        /// Chains to the supplier constructor with lieferant set to null, so the model ends up with
        /// neither customer nor supplier.
        /// </summary>
        public TicketdetailsModel(
            TicketKey key,
            TicketPriority prioritaet,
            StatusKey status,
            string uniqueId,
            IReadOnlyCollection<TicketdetailsNachricht> nachrichten,
            IReadOnlyCollection<TicketdetailsNotiz> notizen,
            IReadOnlyCollection<TicketdetailsTelefonat> telefonate,
            IReadOnlyCollection<TicketdetailsLabel> gruppen,
            Benutzer bearbeiter,
            bool istVonBenutzerErstellt) : this(
                key, 
                prioritaet, 
                status, 
                uniqueId, 
                nachrichten, 
                notizen, 
                telefonate, 
                gruppen, 
                bearbeiter, 
                lieferant: null,
                istVonBenutzerErstellt)
        {
        }

        /// <summary>
        /// Chains to the full constructor with both kunde and the recent customer data set to null.
        /// The unnamed null fills ticketRecentCustomerData.
        /// </summary>
        public TicketdetailsModel(
            TicketKey key,
            TicketPriority prioritaet,
            StatusKey status,
            string uniqueId,
            IReadOnlyCollection<TicketdetailsNachricht> nachrichten,
            IReadOnlyCollection<TicketdetailsNotiz> notizen,
            IReadOnlyCollection<TicketdetailsTelefonat> telefonate,
            IReadOnlyCollection<TicketdetailsLabel> gruppen,
            Benutzer bearbeiter,
            LieferantModel lieferant,
            bool istVonBenutzerErstellt) : this(
                key, 
                prioritaet, 
                status, 
                uniqueId, 
                nachrichten, 
                notizen, 
                telefonate, 
                gruppen, 
                bearbeiter, 
                kunde: null, 
                null, 
                istVonBenutzerErstellt, 
                lieferant)
        {
        }

        public TicketdetailsModel(
            TicketKey key,
            TicketPriority prioritaet,
            StatusKey status,
            string uniqueId,
            IReadOnlyCollection<TicketdetailsNachricht> nachrichten,
            IReadOnlyCollection<TicketdetailsNotiz> notizen,
            IReadOnlyCollection<TicketdetailsTelefonat> telefonate,
            IReadOnlyCollection<TicketdetailsLabel> gruppen,
            Benutzer bearbeiter,
            CustomerModel kunde,
            TicketdetailsRecentCustomerData ticketRecentCustomerData,
            bool istVonBenutzerErstellt,
            LieferantModel lieferant)
        {
            this.UniqueId = uniqueId;
            // AddRange copies the elements, so later changes to the caller's collections do not
            // reach this model. A null collection throws ArgumentNullException.
            this._nachrichten.AddRange(nachrichten);
            this._notizen.AddRange(notizen);
            this._telefonate.AddRange(telefonate);
            this._gruppen.AddRange(gruppen);
            this.Key = key;
            this.Prioritaet = prioritaet;
            this.Status = status;
            this.Bearbeiter = bearbeiter;
            this.Kunde = kunde;
            this.Lieferant = lieferant;
            this.TicketRecentCustomerData = ticketRecentCustomerData;
            this.IstVonBenutzerErstellt = istVonBenutzerErstellt;
        }

        public string UniqueId { get; }
        public TicketKey Key { get; }
        public Benutzer Bearbeiter { get; }
        public bool IstVonBenutzerErstellt { get; }
        public TicketPriority Prioritaet { get; }
        public StatusKey Status { get; }
        public CustomerModel Kunde { get; }
        public TicketdetailsRecentCustomerData TicketRecentCustomerData { get; }
        public LieferantModel Lieferant { get; }
        /// <summary>
        /// Each read allocates a new list, so a copy a caller holds does not see later Add calls,
        /// and casting it back cannot change the model.
        /// </summary>
        public IReadOnlyCollection<TicketdetailsNachricht> Nachrichten => new List<TicketdetailsNachricht>(this._nachrichten);
        public IReadOnlyCollection<TicketdetailsNotiz> Notizen => new List<TicketdetailsNotiz>(this._notizen);
        public IReadOnlyCollection<TicketdetailsTelefonat> Telefonate => new List<TicketdetailsTelefonat>(this._telefonate);
        public IReadOnlyCollection<TicketdetailsLabel> Gruppen => new List<TicketdetailsLabel>(this._gruppen);
        /// <summary>
        /// True exactly when a non-null assignee was passed in, and the factory passes null when
        /// the ticket has none.
        /// </summary>
        public bool HatBearbeiter => this.Bearbeiter != null;

        /// <summary>
        /// Appends without checking for duplicates, so the same message added twice is stored
        /// twice.
        /// </summary>
        internal void AddNachricht(TicketdetailsNachricht nachricht)
        {
            this._nachrichten.Add(nachricht);
        }

        internal void AddTelefonat(TicketdetailsTelefonat telefonat)
        {
            this._telefonate.Add(telefonat);
        }

        internal void AddNotiz(TicketdetailsNotiz notiz)
        {
            this._notizen.Add(notiz);
        }
    }
}
