/*
 * Reads tickets and cleans up the ticket tables. Incomplete messages (nVollstaendig = 0) are
 * removed together with their uid, address and attachment rows, and tickets left without any
 * message are removed by a separate statement. A message cleanup can leave a ticket empty, so that
 * ticket disappears only when a ticket cleanup runs afterwards. Key sets travel to SQL as one
 * comma-separated id list that STRING_SPLIT turns back into INT rows. Other methods reconcile
 * fetched mail uids per mailbox and add or remove read markers per ticket and user.
 */
using System.Data;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>
    /// Reads and maintains the tickets in Ticketsystem.tTicket/tNachricht. A message whose saving did not finish
    /// (nVollstaendig = 0) is corrupt; a ticket without any message is corrupt.
    /// </summary>
    public partial class TicketService
    {
        internal const string DeleteCorruptMessagesSql = @"DELETE u FROM Ticketsystem.tEmailUid u
JOIN Ticketsystem.tNachricht n ON n.kNachricht = u.kNachricht
WHERE n.nVollstaendig = 0 AND (@kEmailEingangskanal IS NULL OR n.kEmailEingangskanal = @kEmailEingangskanal) AND n.dErstellt < @dBis;
DELETE FROM Ticketsystem.tNachrichtAdresse WHERE kNachricht IN (SELECT kNachricht FROM Ticketsystem.tNachricht
    WHERE nVollstaendig = 0 AND (@kEmailEingangskanal IS NULL OR kEmailEingangskanal = @kEmailEingangskanal) AND dErstellt < @dBis);
DELETE FROM Ticketsystem.tNachrichtAnhang WHERE kNachricht IN (SELECT kNachricht FROM Ticketsystem.tNachricht
    WHERE nVollstaendig = 0 AND (@kEmailEingangskanal IS NULL OR kEmailEingangskanal = @kEmailEingangskanal) AND dErstellt < @dBis);
DELETE FROM Ticketsystem.tNachricht
WHERE nVollstaendig = 0 AND (@kEmailEingangskanal IS NULL OR kEmailEingangskanal = @kEmailEingangskanal) AND dErstellt < @dBis;";

        /// <summary>
        /// Only tNachricht rows count as content; a ticket with no message row is deleted whatever
        /// else refers to it.
        /// </summary>
        internal const string DeleteCorruptTicketsSql = @"DELETE t FROM Ticketsystem.tTicket t
WHERE NOT EXISTS (SELECT 1 FROM Ticketsystem.tNachricht n WHERE n.kTicket = t.kTicket);";

        /// <summary>
        /// The rows come back in no set order, and the caller collects them into a set.
        /// </summary>
        internal const string SelectTicketsSql = @"SELECT t.kTicket, t.cTicketNummer, t.cBetreff, t.kStatus, t.kBearbeiter, t.kKunde, t.kLieferant,
    t.nPrioritaet, t.dErstellt, t.dGeaendert, t.dPapierkorb
FROM Ticketsystem.tTicket t
WHERE t.kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ','))";

        /// <summary>Of the given uids those not yet stored for the mailbox (the mails not yet fetched).</summary>
        public virtual IEnumerable<EmailUid> GetUnknownUids(EmailEingangskanalKey postfachKey, IList<EmailUid> uids)
        {
            // The protocol follows the first uid's type. An empty list gives null from
            // FirstOrDefault and therefore Imap.
            var known = ExternalCommunication.ExternalCommunicationService.GetKnownEMailUids(postfachKey,
                uids.FirstOrDefault() is Pop3EmailUid ? CYLATRO.Mailing.Protocol.Pop3 : CYLATRO.Mailing.Protocol.Imap);
            // Materialised here, so the filter against the known uids runs once.
            return uids.Where(uid => !known.Contains(uid)).ToList();
        }

        /// <summary>Forgets stored uids of mails that are no longer on the server.</summary>
        public virtual void RemoveOutdatedUIDsFromDatabaseBy(EmailEingangskanalKey postfachKey, ISet<EmailUid> outdatedUids)
        {
            // An empty set returns before any connection is opened.
            if (outdatedUids.Count == 0)
            {
                return;
            }

            // One DELETE per uid on a shared connection with no transaction, so each delete stands
            // on its own.
            using var connection = TicketsystemDatabase.Open();
            foreach (var uid in outdatedUids)
            {
                TicketsystemDatabase.Execute(connection, null,
                    "DELETE FROM Ticketsystem.tEmailUid WHERE kEmailEingangskanal = @kEmailEingangskanal AND cUid = @cUid",
                    ("@kEmailEingangskanal", postfachKey.Identifier), ("@cUid", uid.Value));
            }
        }

        public virtual void DeleteCorruptMessagesOfPostfach(EmailEingangskanalKey postfachKey) =>
            TicketsystemDatabase.Execute(DeleteCorruptMessagesSql, ("@kEmailEingangskanal", postfachKey.Identifier), ("@dBis", DateTime.Now));

        /// <summary>
        /// The statement has no mailbox filter, so message-less tickets of all mailboxes are
        /// deleted on a worker thread.
        /// </summary>
        public virtual Task DeleteCorruptTicketsOfPostfachAsync(EmailEingangskanalKey postfachKey) =>
            Task.Run(() => TicketsystemDatabase.Execute(DeleteCorruptTicketsSql));

        /// <summary>
        /// With no mailbox filter, and a bound of midnight at the start of yesterday: run on day D,
        /// it removes incomplete messages created before day D-1, and keeps one created on D-1.
        /// </summary>
        public virtual void DeleteCorruptMessagesOlderThanYesterday() =>
            TicketsystemDatabase.Execute(DeleteCorruptMessagesSql, ("@kEmailEingangskanal", null), ("@dBis", DateTime.Today.AddDays(-1)));

        /// <summary>
        /// Same statement as the per-mailbox variant; it removes every ticket without a message.
        /// </summary>
        public virtual Task DeleteCorruptTicketsAsync() =>
            Task.Run(() => TicketsystemDatabase.Execute(DeleteCorruptTicketsSql));

        /// <summary>
        /// The rows are read by ReadTicket and then handed to CompleteTickets.
        /// </summary>
        public virtual ISet<TicketAggregate> GetTickets(ISet<TicketKey> ticketKeys, BenutzerKey benutzer, IAnhangWhitelistAggregate anhangWhitelistAggregate)
        {
            // An empty key set returns an empty set without querying, since STRING_SPLIT would get
            // an empty list.
            if (ticketKeys.Count == 0)
            {
                return new HashSet<TicketAggregate>();
            }

            return CompleteTickets(new HashSet<TicketAggregate>(TicketsystemDatabase.Query(SelectTicketsSql, ReadTicket,
                ("@kTickets", TicketsystemDatabase.IdList(ticketKeys.Select(k => k.Identifier))))));
        }

        /// <summary>Marks the tickets as read by each of the users.</summary>
        public virtual Task MarkTicketsAsSeenAsync(IList<TicketToMarkSeen> tickets, IList<BenutzerKey> benutzer) =>
            Task.Run(() =>
            {
                // One connection serves every ticket-and-user pair: 2 tickets and 3 users give 6
                // statements, with no transaction.
                using var connection = TicketsystemDatabase.Open();
                foreach (var ticket in tickets)
                {
                    foreach (var user in benutzer)
                    {
                        // IF NOT EXISTS makes repeated marking idempotent, so a pair never gets a
                        // second tGelesen row.
                        TicketsystemDatabase.Execute(connection, null, @"IF NOT EXISTS (SELECT 1 FROM Ticketsystem.tGelesen WHERE kTicket = @kTicket AND kBenutzer = @kBenutzer)
INSERT INTO Ticketsystem.tGelesen (kTicket, kBenutzer) VALUES (@kTicket, @kBenutzer);", ("@kTicket", ticket.TicketKey.Identifier), ("@kBenutzer", user.Identifier));
                    }
                }
            });

        public virtual Task MarkTicketsAsUnseenAsync(IList<TicketKey> ticketKeys, BenutzerKey benutzer) =>
            Task.Run(() =>
            {
                // Only the given user's marker is removed; other users' read state stays.
                using var connection = TicketsystemDatabase.Open();
                foreach (var ticketKey in ticketKeys)
                {
                    TicketsystemDatabase.Execute(connection, null, "DELETE FROM Ticketsystem.tGelesen WHERE kTicket = @kTicket AND kBenutzer = @kBenutzer",
                        ("@kTicket", ticketKey.Identifier), ("@kBenutzer", benutzer.Identifier));
                }
            });

        /// <summary>Of the given keys those whose ticket still exists.</summary>
        public virtual Task<ISet<TicketKey>> GetExistingTicketKeysAsync(ISet<TicketKey> ticketKeys) =>
            Task.Run<ISet<TicketKey>>(() => ticketKeys.Count == 0
                ? new HashSet<TicketKey>()
                : new HashSet<TicketKey>(TicketsystemDatabase.Query(
                    "SELECT kTicket FROM Ticketsystem.tTicket WHERE kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ','))",
                    r => new TicketKey(r.GetInt("kTicket")),
                    ("@kTickets", TicketsystemDatabase.IdList(ticketKeys.Select(k => k.Identifier))))));

        /// <summary>True when a ticket or an incoming mailbox uses one of the statuses.</summary>
        public virtual bool IsAnyStatusInUse(ISet<StatusKey> statusKeys) =>
            statusKeys.Count > 0 && Convert.ToInt32(TicketsystemDatabase.Query(@"SELECT CASE WHEN EXISTS (
    SELECT 1 FROM Ticketsystem.tTicket WHERE kStatus IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kStatus, ',')))
  OR EXISTS (SELECT 1 FROM Ticketsystem.tEmailEingangskanal WHERE kStatusNeueNachricht IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kStatus, ','))
        OR kStatusNeueAntwort IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kStatus, ',')))
THEN 1 ELSE 0 END AS nInUse", r => r.GetInt("nInUse"), ("@kStatus", TicketsystemDatabase.IdList(statusKeys.Select(k => k.Identifier)))).Single()) == 1;

        /// <summary>
        /// Maps one tTicket row. A reference column of 0 or less is taken as no reference. Status,
        /// customer and supplier get objects that carry only the key. A null creation or change
        /// date becomes DateTime.MinValue. A set dPapierkorb means the ticket is in the paper bin.
        /// </summary>
        internal static TicketAggregate ReadTicket(IDataRecord r)
        {
            var status = r.GetInt("kStatus");
            var bearbeiter = r.GetInt("kBearbeiter");
            var kunde = r.GetInt("kKunde");
            var lieferant = r.GetInt("kLieferant");
            return new TicketAggregate(new TicketKey(r.GetInt("kTicket")), r.GetString("cTicketNummer"), r.GetString("cBetreff"))
            {
                Status = status > 0 ? new Status.StatusModel(new StatusKey(status), string.Empty) : null,
                Bearbeiter = bearbeiter > 0 ? new BenutzerKey(bearbeiter) : null,
                Kunde = kunde > 0 ? new Customer.CustomerModel(new KundeKey(kunde), null, null, null, null, null, null, null) : null,
                Lieferant = lieferant > 0 ? new Lieferant.LieferantModel(new LieferantKey(lieferant), null, null, null, null, null, null, null) : null,
                Priority = (CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations.TicketPriority)r.GetInt("nPrioritaet"),
                CreationDate = r.GetNullableDate("dErstellt") ?? DateTime.MinValue,
                LastChangeDate = r.GetNullableDate("dGeaendert") ?? DateTime.MinValue,
                IsInPaperbin = r.GetNullableDate("dPapierkorb").HasValue,
            };
        }
    }
}
