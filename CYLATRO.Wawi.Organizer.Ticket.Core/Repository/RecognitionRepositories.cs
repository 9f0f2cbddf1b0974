/*
 * Holds the SQL behind contact recognition and record recognition of tickets. Contact recognition
 * reads the sender and reply-to addresses of a ticket's messages and looks them up in
 * Ticketsystem.tKontaktEmail. It then writes the found customer or supplier onto the ticket and
 * sets nAnsprechpartnerErkannt. Record recognition lists messages whose nVorgangserkennungGelaufen
 * is 0 and reads their subject and text together with the ticket's customer or supplier. Methods
 * taking an IDatabaseConnection run on it with no transaction, the others open their own
 * connection, and the async ones wrap synchronous queries in Task.Run.
 */
using System.Data;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Database;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Kontakterkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository.Entities;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Repository
{
    /// <summary>Text of a message with the customer or supplier of its ticket.</summary>
    public sealed class NachrichtInhalt
    {
        public TicketItemKey MessageKey { get; init; }

        /// <summary>
        /// Only one of KundeKey and LieferantKey is set, depending on which repository method built
        /// the object; the other stays null.
        /// </summary>
        public KundeKey KundeKey { get; init; }

        public LieferantKey LieferantKey { get; init; }

        /// <summary>
        /// Subject and body joined by a space.
        /// </summary>
        public string MessageContent { get; init; }
    }

    public interface IAnsprechpartnererkennungRepository
    {
        Task<Dictionary<TicketKey, List<RelevanteTicketsFuerAnsprechpartnerErkennungEntity>>> GetTicketKeysWithEmpfaengerMailadressesAsync(
            IReadOnlyCollection<TicketKey> ticketKeys, IDatabaseConnection connection);

        Task<List<LieferantKundeEmailMatchEntity>> GetMatchingLieferantOrKundeByMailAsync(ISet<AnsprechpartnerMailAdress> mailAdressen, IDatabaseConnection connection);

        Task SetKundeForTicketsAsync(Dictionary<TicketKey, KundeKey> ticketsMitKunden, IDatabaseConnection connection);

        Task SetLieferantForTicketsAsync(Dictionary<TicketKey, LieferantKey> ticketsMitLieferanten, IDatabaseConnection connection);

        IList<TicketKey> GetTicketsOhneAnsprechpartner();
    }

    public interface IMessageRepository
    {
        IEnumerable<TicketItemKey> GetAusstehendeNachrichtenFuerVorgangserkennung();

        IEnumerable<TicketItemKey> GetAusstehendeNachrichtenFuerVorgangserkennung(ISet<TicketKey> ticketKeys);

        Task<IList<NachrichtInhalt>> GetWortNachrichtKundePairsAsync(IReadOnlyCollection<TicketItemKey> messageKeys, IDatabaseConnection connection);

        Task<IList<NachrichtInhalt>> GetWortNachrichtLieferantPairsAsync(IReadOnlyCollection<TicketItemKey> messageKeys, IDatabaseConnection connection);
    }

    /// <summary>SQL of the contact recognition: addresses of the tickets' messages and the contacts that own them.</summary>
    public sealed class AnsprechpartnererkennungRepository : IAnsprechpartnererkennungRepository
    {
        public Task<Dictionary<TicketKey, List<RelevanteTicketsFuerAnsprechpartnerErkennungEntity>>> GetTicketKeysWithEmpfaengerMailadressesAsync(
            IReadOnlyCollection<TicketKey> ticketKeys, IDatabaseConnection connection) =>
            Task.Run(() => TicketsystemDatabase.Query(connection, null, @"SELECT t.kTicket, a.cEmail, a.nTyp, t.nAnsprechpartnerErkannt,
    CAST(CASE WHEN EXISTS (SELECT 1 FROM Ticketsystem.tNachricht x WHERE x.kTicket = t.kTicket AND x.nVorgangserkennungGelaufen = 0) THEN 0 ELSE 1 END AS BIT) AS nVorgaengeErkannt
FROM Ticketsystem.tTicket t
JOIN Ticketsystem.tNachricht n ON n.kTicket = t.kTicket
JOIN Ticketsystem.tNachrichtAdresse a ON a.kNachricht = n.kNachricht
WHERE t.kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ','))
  AND n.nRichtung = 0 AND a.nTyp IN (@nAbsender, @nAntwortAn)",
                    r => new RelevanteTicketsFuerAnsprechpartnerErkennungEntity
                    {
                        TicketKey = new TicketKey(r.GetInt("kTicket")),
                        Email = r.GetString("cEmail")?.Trim().ToLowerInvariant(),
                        AntwortTyp = r.GetInt("nTyp"),
                        nAnsprechpartnerBereitsErkannt = r.GetBool("nAnsprechpartnerErkannt"),
                        nVorgaengeErkannt = r.GetBool("nVorgaengeErkannt"),
                    },
                    ("@kTickets", TicketsystemDatabase.IdList(ticketKeys.Select(k => k.Identifier))),
                    ("@nAbsender", (int)NachrichtTyp.Absender), ("@nAntwortAn", (int)NachrichtTyp.AntwortAn))
                .GroupBy(e => e.TicketKey)
                .ToDictionary(g => g.Key, g => g.ToList()));

        public Task<List<LieferantKundeEmailMatchEntity>> GetMatchingLieferantOrKundeByMailAsync(ISet<AnsprechpartnerMailAdress> mailAdressen,
            IDatabaseConnection connection) =>
            Task.Run(() => mailAdressen.Count == 0
                ? new List<LieferantKundeEmailMatchEntity>()
                : TicketsystemDatabase.Query(connection, null, @"SELECT LOWER(cEmail) AS cEmail, kKunde, kLieferant FROM Ticketsystem.tKontaktEmail
WHERE LOWER(cEmail) IN (SELECT LOWER(value) FROM STRING_SPLIT(@cEmails, CHAR(10)))",
                    r => new LieferantKundeEmailMatchEntity
                    {
                        Email = r.GetString("cEmail"),
                        KundeKey = r.GetInt("kKunde") > 0 ? new KundeKey(r.GetInt("kKunde")) : null,
                        LieferantKey = r.GetInt("kLieferant") > 0 ? new LieferantKey(r.GetInt("kLieferant")) : null,
                    },
                    ("@cEmails", string.Join("\n", mailAdressen.Select(m => m.Mailadress).Distinct()))));

        /// <summary>
        /// Runs one UPDATE per ticket, and an empty dictionary does nothing. Assigning a customer
        /// clears any supplier and marks the contact as recognized, so the ticket no longer matches
        /// GetTicketsOhneAnsprechpartner.
        /// </summary>
        public Task SetKundeForTicketsAsync(Dictionary<TicketKey, KundeKey> ticketsMitKunden, IDatabaseConnection connection) =>
            Task.Run(() =>
            {
                foreach (var (ticket, kunde) in ticketsMitKunden)
                {
                    TicketsystemDatabase.Execute(connection, null,
                        "UPDATE Ticketsystem.tTicket SET kKunde = @kKunde, kLieferant = NULL, nAnsprechpartnerErkannt = 1 WHERE kTicket = @kTicket",
                        ("@kKunde", kunde.Identifier), ("@kTicket", ticket.Identifier));
                }
            });

        /// <summary>
        /// Mirror of SetKundeForTicketsAsync: sets the supplier and clears the customer.
        /// </summary>
        public Task SetLieferantForTicketsAsync(Dictionary<TicketKey, LieferantKey> ticketsMitLieferanten, IDatabaseConnection connection) =>
            Task.Run(() =>
            {
                foreach (var (ticket, lieferant) in ticketsMitLieferanten)
                {
                    TicketsystemDatabase.Execute(connection, null,
                        "UPDATE Ticketsystem.tTicket SET kLieferant = @kLieferant, kKunde = NULL, nAnsprechpartnerErkannt = 1 WHERE kTicket = @kTicket",
                        ("@kLieferant", lieferant.Identifier), ("@kTicket", ticket.Identifier));
                }
            });

        /// <summary>
        /// Tickets with neither customer nor supplier, not yet marked as recognized and with
        /// dPapierkorb NULL; uses its own connection.
        /// </summary>
        public IList<TicketKey> GetTicketsOhneAnsprechpartner() =>
            TicketsystemDatabase.Query(
                "SELECT kTicket FROM Ticketsystem.tTicket WHERE kKunde IS NULL AND kLieferant IS NULL AND nAnsprechpartnerErkannt = 0 AND dPapierkorb IS NULL",
                r => new TicketKey(r.GetInt("kTicket")));
    }

    /// <summary>SQL of the record recognition: messages still to search and their texts.</summary>
    public sealed class MessageRepository : IMessageRepository
    {
        /// <summary>
        /// Only messages with nVollstaendig = 1 count, so incomplete messages are left out.
        /// </summary>
        public IEnumerable<TicketItemKey> GetAusstehendeNachrichtenFuerVorgangserkennung() =>
            TicketsystemDatabase.Query(
                "SELECT kNachricht FROM Ticketsystem.tNachricht WHERE nVorgangserkennungGelaufen = 0 AND nVollstaendig = 1",
                r => new TicketItemKey(r.GetInt("kNachricht")));

        /// <summary>
        /// Same filter, limited to the given tickets' messages through a comma list that is split
        /// on the server.
        /// </summary>
        public IEnumerable<TicketItemKey> GetAusstehendeNachrichtenFuerVorgangserkennung(ISet<TicketKey> ticketKeys) =>
            TicketsystemDatabase.Query(@"SELECT kNachricht FROM Ticketsystem.tNachricht
WHERE nVorgangserkennungGelaufen = 0 AND nVollstaendig = 1 AND kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ','))",
                r => new TicketItemKey(r.GetInt("kNachricht")),
                ("@kTickets", TicketsystemDatabase.IdList(ticketKeys.Select(k => k.Identifier))));

        /// <summary>
        /// ReadContents leaves out messages of tickets without a customer, so the result can be
        /// shorter than messageKeys.
        /// </summary>
        public Task<IList<NachrichtInhalt>> GetWortNachrichtKundePairsAsync(IReadOnlyCollection<TicketItemKey> messageKeys, IDatabaseConnection connection) =>
            Task.Run(() => (IList<NachrichtInhalt>)ReadContents(connection, messageKeys, "kKunde")
                .Select(x => new NachrichtInhalt { MessageKey = x.Key, KundeKey = new KundeKey(x.Contact), MessageContent = x.Content }).ToList());

        public Task<IList<NachrichtInhalt>> GetWortNachrichtLieferantPairsAsync(IReadOnlyCollection<TicketItemKey> messageKeys, IDatabaseConnection connection) =>
            Task.Run(() => (IList<NachrichtInhalt>)ReadContents(connection, messageKeys, "kLieferant")
                .Select(x => new NachrichtInhalt { MessageKey = x.Key, LieferantKey = new LieferantKey(x.Contact), MessageContent = x.Content }).ToList());

        /// <summary>
        /// The column name is written into the SQL text, and the two callers pass kKunde or
        /// kLieferant. CONCAT treats NULL as an empty string, so subject 'Order' with NULL content
        /// gives 'Order '.
        /// </summary>
        private static List<(TicketItemKey Key, int Contact, string Content)> ReadContents(IDbConnection connection, IReadOnlyCollection<TicketItemKey> messageKeys,
            string contactColumn) =>
            TicketsystemDatabase.Query(connection, null, $@"SELECT n.kNachricht, t.{contactColumn} AS kKontakt, CONCAT(n.cBetreff, N' ', n.cInhalt) AS cText
FROM Ticketsystem.tNachricht n JOIN Ticketsystem.tTicket t ON t.kTicket = n.kTicket
WHERE t.{contactColumn} IS NOT NULL AND n.kNachricht IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kNachrichten, ','))",
                r => (new TicketItemKey(r.GetInt("kNachricht")), r.GetInt("kKontakt"), r.GetString("cText")),
                ("@kNachrichten", TicketsystemDatabase.IdList(messageKeys.Select(k => k.Identifier))));
    }
}
