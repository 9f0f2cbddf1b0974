/*
 * Holds a ticket as the details screen shows it: head data set through init properties, and the
 * messages, notes, calls and groups handed in at construction. The three history sequences are
 * copied into private lists. After construction, only AddNotiz and AddTelefonat can grow them, and
 * the read-only properties expose those same lists. Equality and hash code depend on the key
 * alone, so instances can be collected in a HashSet, as the loaders do.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A ticket as the screens show it: its head data and the history of messages, notes and calls.</summary>
    public class TicketForUi
    {
        /// <summary>
        /// These are private copies of the sequences passed in. The properties below return these
        /// lists themselves, so a note or call added later shows up in them at once.
        /// </summary>
        private readonly List<TicketdetailsNachricht> _messages;
        private readonly List<TicketdetailsNotiz> _notizen;
        private readonly List<TicketdetailsTelefonat> _telefonate;

        /// <summary>
        /// Builds a ticket that has only its key: no number, no subject, empty histories and no
        /// groups. The init properties stay unset.
        /// </summary>
        public TicketForUi(TicketKey key)
            : this(key, null, null, Array.Empty<TicketdetailsNachricht>(), Array.Empty<TicketdetailsNotiz>(), Array.Empty<TicketdetailsTelefonat>(),
                Array.Empty<TicketdetailsLabel>())
        {
        }

        public TicketForUi(TicketKey key, string eindeutigeId, string betreff, IEnumerable<TicketdetailsNachricht> messages, IEnumerable<TicketdetailsNotiz> notizen,
            IEnumerable<TicketdetailsTelefonat> telefonate, IReadOnlyCollection<TicketdetailsLabel> gruppen)
        {
            Key = key;
            EindeutigeId = eindeutigeId;
            Betreff = betreff;
            // ToList enumerates each sequence once, here. A lazily filtered sequence from the
            // loader is therefore evaluated at construction and not on every read.
            _messages = messages.ToList();
            _notizen = notizen.ToList();
            _telefonate = telefonate.ToList();
            Gruppen = gruppen;
        }

        public TicketKey Key { get; }

        /// <summary>The ticket number.</summary>
        public string EindeutigeId { get; }

        public string Betreff { get; }

        public TicketPriority Prioritaet { get; init; }

        public StatusModel Status { get; init; }

        public User Bearbeiter { get; init; }

        public bool HatBearbeiter => Bearbeiter is not null;

        public CustomerModel Kunde { get; init; }

        public bool HatKundenzuordnung => Kunde is not null;

        public LieferantModel Lieferant { get; init; }

        public bool HatLieferantenzuordnung => Lieferant is not null;

        /// <summary>The customer's last order; null without customer.</summary>
        public TicketdetailsRecentCustomerData RecentCustomerData { get; init; }

        public bool WurdeUeberDialogVonBenutzerErstellt { get; init; }

        public IReadOnlyCollection<TicketdetailsNachricht> Messages => _messages;

        public IReadOnlyCollection<TicketdetailsNotiz> Notizen => _notizen;

        public IReadOnlyCollection<TicketdetailsTelefonat> Telefonate => _telefonate;

        public IReadOnlyCollection<TicketdetailsLabel> Gruppen { get; }

        /// <summary>The newest message from the contact; the newest message at all when none came in (a ticket a user created).</summary>
        public TicketdetailsNachricht NeuesteEingehendeNachricht =>
            _messages.Where(m => m.Richtung == MessageDirection.Incoming).MaxBy(m => m.Erstelldatum) ?? GetMostRecentMessage();

        /// <summary>
        /// Returns null when the ticket has no messages, because MaxBy yields null for an empty
        /// sequence of references. NeuesteEingehendeNachricht falls back to this method.
        /// </summary>
        public TicketdetailsNachricht GetMostRecentMessage() => _messages.MaxBy(m => m.Erstelldatum);

        public void AddNotiz(TicketdetailsNotiz notiz) => _notizen.Add(notiz);

        public void AddTelefonat(TicketdetailsTelefonat telefonat) => _telefonate.Add(telefonat);

        /// <summary>
        /// Two instances whose keys Equals treats as equal are equal, whatever their other data.
        /// With a null key, the hash code is 0.
        /// </summary>
        public override bool Equals(object obj) => obj is TicketForUi other && Equals(other.Key, Key);

        public override int GetHashCode() => Key?.GetHashCode() ?? 0;
    }
}
