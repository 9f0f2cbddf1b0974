/*
 * Collects the outcome of turning fetched mails into tickets: keys of new and of updated tickets,
 * plus three kinds of failure, each carrying the mail's uid. Instances come only from the static
 * factories, because the constructor is private. The crawler factory removes repeated ticket keys,
 * while the creation-result factory keeps the lists as given and has no unconvertable mails.
 * Collections passed in are stored as they are, not copied, except the crawler's two key lists.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Mailing;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Repository
{
    /// <summary>What turning mails into tickets gave: new tickets, tickets with a new message and the mails that failed.</summary>
    public sealed class CreatedAndUpdatedTickets
    {
        private CreatedAndUpdatedTickets(IList<TicketKey> createdTickets, IList<TicketKey> updatedTickets,
            IList<UnconvertableEmail> unconvertableEmails, ISet<NotPersistedTicket> notPersistedTickets, ISet<NotPersistedMessage> notPersistedMessages)
        {
            CreatedTickets = createdTickets;
            UpdatedTickets = updatedTickets;
            UnconvertableEmails = unconvertableEmails;
            NotPersistedTickets = notPersistedTickets;
            NotPersistedMessages = notPersistedMessages;
        }

        public IList<TicketKey> CreatedTickets { get; }

        public IList<TicketKey> UpdatedTickets { get; }

        public IList<UnconvertableEmail> UnconvertableEmails { get; }

        public ISet<NotPersistedTicket> NotPersistedTickets { get; }

        public ISet<NotPersistedMessage> NotPersistedMessages { get; }

        /// <summary>
        /// Failures do not count: a result holding only failed mails gives false.
        /// </summary>
        public bool AnySuccessful() => CreatedTickets.Count > 0 || UpdatedTickets.Count > 0;

        /// <summary>The uids of every mail that did not end up in a ticket.</summary>
        public IEnumerable<EmailUid> GetErrors() =>
            UnconvertableEmails.Select(x => x.Uid)
                .Concat(NotPersistedTickets.Select(x => x.Uid))
                .Concat(NotPersistedMessages.Select(x => x.Uid));

        /// <summary>
        /// Each call builds new, empty, mutable collections.
        /// </summary>
        public static CreatedAndUpdatedTickets Empty() =>
            new CreatedAndUpdatedTickets(new List<TicketKey>(), new List<TicketKey>(), new List<UnconvertableEmail>(),
                new HashSet<NotPersistedTicket>(), new HashSet<NotPersistedMessage>());

        /// <summary>
        /// Distinct compares TicketKey values by their equality and keeps the order of first
        /// appearance, so created keys 5, 5, 7 become 5, 7.
        /// </summary>
        public static CreatedAndUpdatedTickets CreateForMailCrawler(IList<TicketKey> createdTickets, IList<TicketKey> updatedTickets,
            IList<UnconvertableEmail> unconvertableEmails, ISet<NotPersistedTicket> notPersistedTickets, ISet<NotPersistedMessage> notPersistedMessages) =>
            new CreatedAndUpdatedTickets(createdTickets.Distinct().ToList(), updatedTickets.Distinct().ToList(), unconvertableEmails, notPersistedTickets, notPersistedMessages);

        public static CreatedAndUpdatedTickets CreateForTicketCreationResult(IList<TicketKey> createdTickets, IList<TicketKey> updatedTickets,
            ISet<NotPersistedTicket> notPersistedTickets, ISet<NotPersistedMessage> notPersistedMessages) =>
            new CreatedAndUpdatedTickets(createdTickets, updatedTickets, new List<UnconvertableEmail>(), notPersistedTickets, notPersistedMessages);
    }
}
