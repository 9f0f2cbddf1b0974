/*
 * Loads and changes ticket details in the ticket system database through TicketsystemDatabase,
 * with the SQL kept in constants at the top. The loaders take a set of ticket keys and pass them
 * as one comma-separated id list that STRING_SPLIT breaks up. They run one query per kind of row
 * on a shared connection and then sort the rows to their tickets in memory. Writes spanning
 * several statements, such as storing a note or call with its files, taking over several tickets
 * or merging, run in one transaction that is committed only after the last step. Updates of ticket
 * rows and the adding of notes or calls also stamp the ticket's dGeaendert with the local time.
 */
using System.Data;
using System.Text.RegularExpressions;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Kontakterkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>
    /// The ticket details: the history of messages, notes and calls, adding notes and calls, taking over a ticket, changing assignee,
    /// status, priority and contact, merging tickets, message attachments.
    /// </summary>
    public partial class TicketService
    {
        internal const int RichtungAusgehend = 1;

        /// <summary>
        /// Status and assignee names come from LEFT JOINs, so a ticket without status or assignee
        /// still yields its row.
        /// </summary>
        internal const string SelectDetailTicketsSql = @"SELECT t.kTicket, t.cTicketNummer, t.cBetreff, t.kStatus, s.cName AS cStatus, t.kBearbeiter, b.cName AS cBearbeiter,
    t.kKunde, t.kLieferant, t.nPrioritaet, t.nVonBenutzerErstellt
FROM Ticketsystem.tTicket t
LEFT JOIN Ticketsystem.tStatus s ON s.kStatus = t.kStatus
LEFT JOIN dbo.tBenutzer b ON b.kBenutzer = t.kBearbeiter
WHERE t.kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ','))";

        /// <summary>
        /// Only messages with nVollstaendig = 1 are read. The order by date, then key, is what
        /// ReadMessages relies on to take the first row per ticket as its initial message.
        /// nHatAnhaenge looks only at attachments with nInline = 0, the ones listed as files.
        /// </summary>
        internal const string SelectMessagesSql = @"SELECT n.kNachricht, n.kTicket, n.cBetreff, n.cInhalt, n.nRichtung, n.dErstellt, n.cAbsender, n.cAntwortAdresse,
    n.kEmailEingangskanal, n.kEmailAusgangskanal, n.nEingebetteteBilderAnzeigen, n.kBenutzer, b.cName AS cBenutzer,
    CAST(CASE WHEN EXISTS (SELECT 1 FROM Ticketsystem.tNachrichtAnhang a WHERE a.kNachricht = n.kNachricht AND a.nInline = 0) THEN 1 ELSE 0 END AS BIT) AS nHatAnhaenge
FROM Ticketsystem.tNachricht n
LEFT JOIN dbo.tBenutzer b ON b.kBenutzer = n.kBenutzer
WHERE n.kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ',')) AND n.nVollstaendig = 1
ORDER BY n.dErstellt, n.kNachricht";

        /// <summary>
        /// nTyp tells sender, receiver, copy and reply-to rows apart and is cast to NachrichtTyp
        /// when read. The loaders group these rows by message key.
        /// </summary>
        internal const string SelectAddressesSql = @"SELECT a.kNachrichtAdresse, a.kNachricht, a.cEmail, a.nTyp
FROM Ticketsystem.tNachrichtAdresse a JOIN Ticketsystem.tNachricht n ON n.kNachricht = a.kNachricht
WHERE n.kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ','))";

        /// <summary>
        /// DISTINCT drops repeated links of the same record to one message. cNummer falls back to
        /// the record's id when tVorgangsnummer holds no number for it. LoadMessageData rewrites
        /// the WHERE clause by plain text replacement, so that clause must keep exactly its current
        /// wording.
        /// </summary>
        internal const string SelectVorgaengeSql = @"SELECT DISTINCT v.kNachricht, v.nVorgangsTyp, v.cVorgangId, ISNULL(vn.cNummer, v.cVorgangId) AS cNummer
FROM Ticketsystem.tNachrichtVorgang v JOIN Ticketsystem.tNachricht n ON n.kNachricht = v.kNachricht
LEFT JOIN Ticketsystem.tVorgangsnummer vn ON vn.nVorgangsTyp = v.nVorgangsTyp AND vn.cVorgangId = v.cVorgangId
WHERE n.kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ','))";

        /// <summary>
        /// Notes are listed without their text. The text and files are read only when a note is
        /// opened, through SelectNoteContentSql.
        /// </summary>
        internal const string SelectNotesSql = @"SELECT o.kNotiz, o.kTicket, o.kBenutzer, b.cName AS cBenutzer, o.dErstellt,
    CAST(CASE WHEN EXISTS (SELECT 1 FROM Ticketsystem.tNotizAnhang a WHERE a.kNotiz = o.kNotiz) THEN 1 ELSE 0 END AS BIT) AS nHatAnhaenge
FROM Ticketsystem.tNotiz o LEFT JOIN dbo.tBenutzer b ON b.kBenutzer = o.kBenutzer
WHERE o.kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ','))";

        /// <summary>
        /// Calls are listed without their text. SelectCallContentSql reads the text and files when
        /// a call is opened.
        /// </summary>
        internal const string SelectCallsSql = @"SELECT c.kTelefonat, c.kTicket, c.kBenutzer, b.cName AS cBenutzer, c.nRichtung, c.cTelefonnummer, c.dErstellt,
    CAST(CASE WHEN EXISTS (SELECT 1 FROM Ticketsystem.tTelefonatAnhang a WHERE a.kTelefonat = c.kTelefonat) THEN 1 ELSE 0 END AS BIT) AS nHatAnhaenge
FROM Ticketsystem.tTelefonat c LEFT JOIN dbo.tBenutzer b ON b.kBenutzer = c.kBenutzer
WHERE c.kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ','))";

        /// <summary>
        /// Groups are sorted by their sort number, then by name. LoadTicketsForUi keeps this order
        /// for each ticket.
        /// </summary>
        internal const string SelectGroupsSql = @"SELECT tg.kTicket, g.kGruppe, g.cName, g.cFarbe
FROM Ticketsystem.tTicketGruppe tg JOIN Ticketsystem.tGruppe g ON g.kGruppe = tg.kGruppe
WHERE tg.kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ',')) ORDER BY g.nSortierung, g.cName";

        /// <summary>
        /// The stored cAbsender serves LoadMessageData as the sender when the message has no sender
        /// address row.
        /// </summary>
        internal const string SelectMessageContentSql = @"SELECT cInhalt, cInhaltHtml, cAbsender, nEingebetteteBilderAnzeigen FROM Ticketsystem.tNachricht WHERE kNachricht = @kNachricht";

        /// <summary>
        /// DATALENGTH gives each file's size in bytes without transferring its content. Inline
        /// parts are left out, and rows come in key order.
        /// </summary>
        internal const string SelectMessageAttachmentsSql = @"SELECT kNachrichtAnhang, cDateiname, nFreigabeStatus, DATALENGTH(bInhalt) AS nGroesse
FROM Ticketsystem.tNachrichtAnhang WHERE kNachricht = @kNachricht AND nInline = 0 ORDER BY kNachrichtAnhang";

        /// <summary>
        /// The LEFT JOINs give one row per attachment in attachment order, or a single row with
        /// empty file columns when the note has none. The text repeats in every row.
        /// </summary>
        internal const string SelectNoteContentSql = @"SELECT o.cInhalt, d.kDatei, d.cDateiname, d.cHash
FROM Ticketsystem.tNotiz o LEFT JOIN Ticketsystem.tNotizAnhang a ON a.kNotiz = o.kNotiz LEFT JOIN Ticketsystem.tDatei d ON d.kDatei = a.kDatei
WHERE o.kNotiz = @kNotiz ORDER BY a.kNotizAnhang";

        /// <summary>
        /// Same shape as SelectNoteContentSql, for a phone call's text and files.
        /// </summary>
        internal const string SelectCallContentSql = @"SELECT c.cInhalt, d.kDatei, d.cDateiname, d.cHash
FROM Ticketsystem.tTelefonat c LEFT JOIN Ticketsystem.tTelefonatAnhang a ON a.kTelefonat = c.kTelefonat LEFT JOIN Ticketsystem.tDatei d ON d.kDatei = a.kDatei
WHERE c.kTelefonat = @kTelefonat ORDER BY a.kTelefonatAnhang";

        /// <summary>
        /// Inserts the note and returns its new key in the same batch. SCOPE_IDENTITY is cast so
        /// the caller receives an int.
        /// </summary>
        internal const string InsertNoteSql = @"INSERT INTO Ticketsystem.tNotiz (kTicket, kBenutzer, cInhalt, dErstellt) VALUES (@kTicket, @kBenutzer, @cInhalt, @dErstellt);
SELECT CAST(SCOPE_IDENTITY() AS INT);";

        /// <summary>
        /// Same pattern as InsertNoteSql, with the direction stored as a number and the phone
        /// number.
        /// </summary>
        internal const string InsertCallSql = @"INSERT INTO Ticketsystem.tTelefonat (kTicket, kBenutzer, nRichtung, cTelefonnummer, cInhalt, dErstellt)
VALUES (@kTicket, @kBenutzer, @nRichtung, @cTelefonnummer, @cInhalt, @dErstellt);
SELECT CAST(SCOPE_IDENTITY() AS INT);";

        /// <summary>
        /// Run inside the note and call transactions, so the change date only moves when the new
        /// row is stored too.
        /// </summary>
        internal const string TouchTicketSql = "UPDATE Ticketsystem.tTicket SET dGeaendert = @dJetzt WHERE kTicket = @kTicket";

        /// <summary>Takes the ticket over only when nobody or the user already works on it.</summary>
        internal const string TakeOverSql = @"UPDATE Ticketsystem.tTicket SET kBearbeiter = @kBenutzer, dGeaendert = @dJetzt
WHERE kTicket = @kTicket AND (kBearbeiter IS NULL OR kBearbeiter = 0 OR kBearbeiter = @kBenutzer)";

        internal const string SetAssigneeSql = @"UPDATE Ticketsystem.tTicket SET kBearbeiter = @kBenutzer, dGeaendert = @dJetzt
WHERE kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ','))";

        internal const string SetStatusSql = @"UPDATE Ticketsystem.tTicket SET kStatus = @kStatus, dGeaendert = @dJetzt
WHERE kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ','))";

        internal const string SetPrioritySql = @"UPDATE Ticketsystem.tTicket SET nPrioritaet = @nPrioritaet, dGeaendert = @dJetzt
WHERE kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ','))";

        /// <summary>
        /// nAnsprechpartnerErkannt is set to 1 even when both contact keys are null.
        /// </summary>
        internal const string SetContactSql = @"UPDATE Ticketsystem.tTicket SET kKunde = @kKunde, kLieferant = @kLieferant, nAnsprechpartnerErkannt = 1, dGeaendert = @dJetzt
WHERE kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ','))";

        /// <summary>
        /// The flag is stored on the message row, so it applies to everyone who opens that message
        /// afterwards.
        /// </summary>
        internal const string EnableImagesSql = "UPDATE Ticketsystem.tNachricht SET nEingebetteteBilderAnzeigen = 1 WHERE kNachricht = @kNachricht";

        internal const string SetAttachmentStateSql = @"UPDATE Ticketsystem.tNachrichtAnhang SET nFreigabeStatus = @nFreigabeStatus
WHERE kNachrichtAnhang IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kAnhaenge, ','))";

        /// <summary>
        /// Returns the stored bytes and file name of each listed attachment. With no ORDER BY, the
        /// row order is not fixed.
        /// </summary>
        internal const string SelectAttachmentFilesSql = @"SELECT bInhalt, cDateiname FROM Ticketsystem.tNachrichtAnhang
WHERE kNachrichtAnhang IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kAnhaenge, ','))";

        /// <summary>
        /// Moves messages, notes, calls and groups of the merged tickets to the kept one; deletes the drafts (with their files) and read marks of the
        /// merged and the kept ticket, as the client drops their drafts; then deletes the merged tickets.
        /// </summary>
        internal const string MergeSql = @"UPDATE Ticketsystem.tNachricht SET kTicket = @kZiel WHERE kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kQuellen, ','));
UPDATE Ticketsystem.tNotiz SET kTicket = @kZiel WHERE kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kQuellen, ','));
UPDATE Ticketsystem.tTelefonat SET kTicket = @kZiel WHERE kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kQuellen, ','));
DELETE d FROM Ticketsystem.tDatei d JOIN Ticketsystem.tEntwurfAnhang a ON a.kDatei = d.kDatei JOIN Ticketsystem.tEntwurf e ON e.kEntwurf = a.kEntwurf
WHERE e.kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kQuellen, ',')) OR e.kTicket = @kZiel;
DELETE a FROM Ticketsystem.tEntwurfAnhang a JOIN Ticketsystem.tEntwurf e ON e.kEntwurf = a.kEntwurf
WHERE e.kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kQuellen, ',')) OR e.kTicket = @kZiel;
DELETE FROM Ticketsystem.tEntwurf WHERE kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kQuellen, ',')) OR kTicket = @kZiel;
INSERT INTO Ticketsystem.tTicketGruppe (kTicket, kGruppe)
SELECT DISTINCT @kZiel, tg.kGruppe FROM Ticketsystem.tTicketGruppe tg
WHERE tg.kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kQuellen, ','))
  AND NOT EXISTS (SELECT 1 FROM Ticketsystem.tTicketGruppe z WHERE z.kTicket = @kZiel AND z.kGruppe = tg.kGruppe);
DELETE FROM Ticketsystem.tTicketGruppe WHERE kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kQuellen, ','));
DELETE FROM Ticketsystem.tGelesen WHERE kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kQuellen, ',')) OR kTicket = @kZiel;
DELETE FROM Ticketsystem.tTicket WHERE kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kQuellen, ','));
UPDATE Ticketsystem.tTicket SET dGeaendert = @dJetzt WHERE kTicket = @kZiel;";

        /// <summary>Prefix of the links the details put on recognised business records in a message.</summary>
        public const string VorgangLinkScheme = "cylatro-vorgang:";

        /// <summary>
        /// Customer source used by both loaders. It is a settable static, so replacing it changes
        /// customer lookups for every caller in the process.
        /// </summary>
        internal static ICustomerService CustomerLookup { get; set; } = new CustomerService();

        /// <summary>The tickets with their history, contacts and groups, for the details.</summary>
        public virtual Task<ISet<TicketForUi>> GetTicketDataForTicketSelectionChangedAsync(ISet<TicketKey> ticketKeys, BenutzerKey benutzer) =>
            Task.Run<ISet<TicketForUi>>(() => LoadTicketsForUi(ticketKeys));

        /// <summary>
        /// Builds the details for several tickets with seven queries of its own on one connection.
        /// It adds one recent-order query per ticket that has a customer, run on the same
        /// connection.
        /// </summary>
        internal static ISet<TicketForUi> LoadTicketsForUi(ISet<TicketKey> ticketKeys)
        {
            // An empty set returns at once, so no query is ever sent with an empty id list.
            if (ticketKeys.Count == 0)
            {
                return new HashSet<TicketForUi>();
            }

            // The id list is built once and passed unchanged as @kTickets to every query below.
            var ids = ("@kTickets", (object)TicketsystemDatabase.IdList(ticketKeys.Select(k => k.Identifier)));
            using var connection = TicketsystemDatabase.Open();
            // Keys of zero or less read here later mean no status, no assignee, no customer or no
            // supplier.
            var heads = TicketsystemDatabase.Query(connection, null, SelectDetailTicketsSql, r => new
            {
                Key = new TicketKey(r.GetInt("kTicket")), Nummer = r.GetString("cTicketNummer"), Betreff = r.GetString("cBetreff"),
                Status = r.GetInt("kStatus"), StatusName = r.GetString("cStatus"), Bearbeiter = r.GetInt("kBearbeiter"), BearbeiterName = r.GetString("cBearbeiter"),
                Kunde = r.GetInt("kKunde"), Lieferant = r.GetInt("kLieferant"), Prioritaet = (TicketPriority)r.GetInt("nPrioritaet"),
                VomBenutzer = r.GetBool("nVonBenutzerErstellt"),
            }, ids);
            // Ticket numbers are passed on so each message's subject can be shown with its own
            // ticket's number.
            var messages = ReadMessages(connection, ids, heads.ToDictionary(h => h.Key.Identifier, h => h.Nummer));
            // A missing creation date becomes DateTime.MinValue rather than null; calls below do
            // the same.
            var notes = TicketsystemDatabase.Query(connection, null, SelectNotesSql, r => (Ticket: r.GetInt("kTicket"),
                Notiz: new TicketdetailsNotiz(ReadErsteller(r), r.GetNullableDate("dErstellt") ?? DateTime.MinValue, r.GetBool("nHatAnhaenge"), new NotizKey(r.GetInt("kNotiz")))), ids);
            var calls = TicketsystemDatabase.Query(connection, null, SelectCallsSql, r => (Ticket: r.GetInt("kTicket"),
                Telefonat: new TicketdetailsTelefonat(ReadErsteller(r), r.GetNullableDate("dErstellt") ?? DateTime.MinValue, (MessageDirection)r.GetInt("nRichtung"),
                    r.GetString("cTelefonnummer"), r.GetBool("nHatAnhaenge"), new TelefonatKey(r.GetInt("kTelefonat")))), ids);
            var groups = TicketsystemDatabase.Query(connection, null, SelectGroupsSql, r => (Ticket: r.GetInt("kTicket"),
                Label: new TicketdetailsLabel(new LabelKey(r.GetInt("kGruppe")), r.GetString("cName"), r.GetString("cFarbe"))), ids);
            // Customers and suppliers are fetched in one call each for all tickets and indexed by
            // numeric id. Ids of zero or less are not looked up.
            var kunden = CustomerLookup.GetCustomers(heads.Where(h => h.Kunde > 0).Select(h => new KundeKey(h.Kunde))).ToDictionary(k => k.KundeKey.Identifier);
            var lieferanten = LieferantenService.Get(heads.Where(h => h.Lieferant > 0).Select(h => new LieferantKey(h.Lieferant))).ToDictionary(l => l.LieferantKey.Identifier);

            return new HashSet<TicketForUi>(heads.Select(h =>
            {
                // TryGetValue leaves kunde null when the ticket has no customer or the lookup did
                // not return it. The same holds for lieferant below.
                kunden.TryGetValue(h.Kunde, out var kunde);
                lieferanten.TryGetValue(h.Lieferant, out var lieferant);
                // Each ticket receives its share of the full message, note, call and group lists.
                // A supplier is kept only when no customer was found, and the recent order is
                // loaded only when there is a customer, on the connection that is still open.
                return new TicketForUi(h.Key, h.Nummer, h.Betreff, messages.Where(m => m.TicketKey == h.Key),
                    notes.Where(n => n.Ticket == h.Key.Identifier).Select(n => n.Notiz), calls.Where(c => c.Ticket == h.Key.Identifier).Select(c => c.Telefonat),
                    groups.Where(g => g.Ticket == h.Key.Identifier).Select(g => g.Label).ToList())
                {
                    Prioritaet = h.Prioritaet,
                    Status = h.Status > 0 ? new StatusModel(new StatusKey(h.Status), h.StatusName) : null,
                    Bearbeiter = h.Bearbeiter > 0 ? new User(new BenutzerKey(h.Bearbeiter), h.BearbeiterName) : null,
                    Kunde = kunde,
                    Lieferant = kunde is null ? lieferant : null,
                    RecentCustomerData = kunde is null ? null : RecentCustomerDataService.Load(connection, kunde),
                    WurdeUeberDialogVonBenutzerErstellt = h.VomBenutzer,
                };
            }));
        }

        /// <summary>
        /// Builds the message entries of all tickets from three queries: addresses, linked-record
        /// flags and the message rows themselves.
        /// </summary>
        private static List<TicketdetailsNachricht> ReadMessages(IDbConnection connection, (string, object) ids, IDictionary<int, string> ticketNumbers)
        {
            var addresses = ReadAddresses(connection, ids);
            // Only message keys are kept, as a set, because the list only shows whether a message
            // has any linked record.
            var vorgaenge = TicketsystemDatabase.Query(connection, null, SelectVorgaengeSql, r => r.GetInt("kNachricht"), ids).ToHashSet();
            var rows = TicketsystemDatabase.Query(connection, null, SelectMessagesSql, r => new
            {
                Key = r.GetInt("kNachricht"), Ticket = r.GetInt("kTicket"), Betreff = r.GetString("cBetreff"), Richtung = (MessageDirection)r.GetInt("nRichtung"),
                Erstellt = r.GetNullableDate("dErstellt") ?? DateTime.MinValue, Ersteller = ReadErsteller(r),
                Eingang = r.GetInt("kEmailEingangskanal"), Ausgang = r.GetInt("kEmailAusgangskanal"), Bilder = r.GetBool("nEingebetteteBilderAnzeigen"),
                Anhaenge = r.GetBool("nHatAnhaenge"),
            }, ids);
            // The rows come sorted by date and key, and GroupBy keeps that order, so the first key
            // per ticket is its initial message. For example, message 12 created before message 9
            // makes 12 the initial one.
            var initial = rows.GroupBy(m => m.Ticket).ToDictionary(g => g.Key, g => g.First().Key);
            return rows.Select(m =>
            {
                // An ILookup yields an empty sequence for a message without address rows, so no
                // key check is needed.
                var ofMessage = addresses[m.Key].ToList();
                // A ticket number missing from the map leaves nummer null. In the normal case, a
                // Betreff "Lieferung [#1042]" with number 1042 loses its tag and gets it back once
                // in BetreffMitEindeutigerId.
                ticketNumbers.TryGetValue(m.Ticket, out var nummer);
                return new TicketdetailsNachricht
                {
                    Key = new TicketItemKey(m.Key),
                    TicketKey = new TicketKey(m.Ticket),
                    Ersteller = m.Ersteller,
                    Erstelldatum = m.Erstellt,
                    Empfangsdatum = m.Erstellt,
                    Sendedatum = m.Erstellt,
                    Richtung = m.Richtung,
                    Betreff = m.Betreff,
                    BetreffMitEindeutigerId = MessageSubject.GetValidMessageSubject(m.Betreff, nummer).ToString(),
                    Empfaenger = ofMessage.Where(a => a.Typ == NachrichtTyp.Empfaenger).Select(a => a.Channel.ResponseAddress).ToList(),
                    Cc = ofMessage.Where(a => a.Typ == NachrichtTyp.Kopie).Select(a => new CcForUi(a.Channel.ResponseAddress)).ToList(),
                    AbsenderAntwortkanal = ofMessage.Where(a => a.Typ == NachrichtTyp.Absender).Select(a => a.Channel).FirstOrDefault(),
                    AntwortAnResponseChannel = ofMessage.Where(a => a.Typ == NachrichtTyp.AntwortAn).Select(a => a.Channel).ToList(),
                    EmailEingangskanalKey = m.Eingang > 0 ? new EmailEingangskanalKey(m.Eingang) : null,
                    EmailAusgangskanalKey = m.Ausgang > 0 ? new AusgangskanalKey(m.Ausgang) : null,
                    IstInitialeNachrichtDesTickets = initial[m.Ticket] == m.Key,
                    HatAnhaenge = m.Anhaenge,
                    HatVorgaengeZugeordnet = vorgaenge.Contains(m.Key),
                    EingebetteteBilderAnzeigen = m.Bilder,
                };
            }).ToList();
        }

        /// <summary>The addresses of the tickets' messages, by message.</summary>
        private static ILookup<int, (int Nachricht, NachrichtTyp Typ, ResponseChannel Channel)> ReadAddresses(IDbConnection connection, (string, object) ids) =>
            TicketsystemDatabase.Query(connection, null, SelectAddressesSql, r => (Nachricht: r.GetInt("kNachricht"), Typ: (NachrichtTyp)r.GetInt("nTyp"),
                Channel: new ResponseChannel(new AntwortkanalKey(r.GetInt("kNachrichtAdresse")), OutputChannelType.Email, r.GetString("cEmail"), Availability.None)), ids)
                .ToLookup(a => a.Nachricht);

        /// <summary>
        /// Maps a row of SelectVorgaengeSql; cNummer already falls back to the id in SQL.
        /// </summary>
        private static ZugeordneterVorgang ReadVorgang(IDataRecord r) =>
            new((VorgangsTyp)r.GetInt("nVorgangsTyp"), r.GetString("cVorgangId"), r.GetString("cNummer"));

        /// <summary>
        /// A kBenutzer of zero or less gives no creator; otherwise key and name are taken from the
        /// joined user row.
        /// </summary>
        private static ErstellerDataForUi ReadErsteller(IDataRecord r) =>
            r.GetInt("kBenutzer") > 0 ? new ErstellerDataForUi(new BenutzerKey(r.GetInt("kBenutzer")), r.GetString("cBenutzer")) : null;

        /// <summary>Fills the aggregates' status names, assignee, contacts and messages.</summary>
        internal static ISet<TicketAggregate> CompleteTickets(ISet<TicketAggregate> tickets)
        {
            // An empty set is returned as it is, without opening a connection.
            if (tickets.Count == 0)
            {
                return tickets;
            }

            var ids = ("@kTickets", (object)TicketsystemDatabase.IdList(tickets.Select(t => t.Key.Identifier)));
            using var connection = TicketsystemDatabase.Open();
            // Only the status and assignee names are taken from the head rows, keyed by ticket id.
            // The aggregates keep their own keys.
            var heads = TicketsystemDatabase.Query(connection, null, SelectDetailTicketsSql, r => (Ticket: r.GetInt("kTicket"), Status: r.GetString("cStatus"),
                Bearbeiter: r.GetString("cBearbeiter")), ids).ToDictionary(h => h.Ticket);
            var addresses = ReadAddresses(connection, ids);
            // Unlike the details list, each message receives its full linked records here, grouped
            // by message key.
            var vorgaenge = TicketsystemDatabase.Query(connection, null, SelectVorgaengeSql, r => (Nachricht: r.GetInt("kNachricht"),
                Vorgang: ReadVorgang(r)), ids).ToLookup(v => v.Nachricht);
            // Messages are grouped by ticket together with their text. Within a ticket they keep
            // the query's date-then-key order.
            var messages = TicketsystemDatabase.Query(connection, null, SelectMessagesSql, r => (Ticket: r.GetInt("kTicket"), Row: new
            {
                Key = r.GetInt("kNachricht"), Betreff = r.GetString("cBetreff"), Inhalt = r.GetString("cInhalt"), Richtung = (MessageDirection)r.GetInt("nRichtung"),
                Erstellt = r.GetNullableDate("dErstellt") ?? DateTime.MinValue, Ersteller = r.GetInt("kBenutzer") > 0 ? new User(new BenutzerKey(r.GetInt("kBenutzer")), r.GetString("cBenutzer")) : null,
                Eingang = r.GetInt("kEmailEingangskanal"), Ausgang = r.GetInt("kEmailAusgangskanal"), Bilder = r.GetBool("nEingebetteteBilderAnzeigen"),
            }), ids).ToLookup(m => m.Ticket);
            // The customer and supplier models already on the aggregates are reloaded by key, in
            // one call each. Matching in these dictionaries depends on the key types' equality.
            var kunden = CustomerLookup.GetCustomers(tickets.Where(t => t.Kunde is not null).Select(t => t.Kunde.KundeKey)).ToDictionary(k => k.KundeKey);
            var lieferanten = LieferantenService.Get(tickets.Where(t => t.Lieferant is not null).Select(t => t.Lieferant.LieferantKey)).ToDictionary(l => l.LieferantKey);

            foreach (var ticket in tickets)
            {
                // A ticket missing from the head rows keeps its status and assignee as they were.
                if (heads.TryGetValue(ticket.Key.Identifier, out var head))
                {
                    // A status name is filled in only when the aggregate already has a status; the
                    // key is kept and the name comes from the join. The assignee User is built
                    // from Bearbeiter the same way and stays null without one.
                    ticket.Status = ticket.Status is null ? null : new StatusModel(ticket.Status.Key, head.Status);
                    ticket.AgentModel = ticket.Bearbeiter is null ? null : new User(ticket.Bearbeiter, head.Bearbeiter);
                }

                // When the lookup has no entry for the key, the existing model stays.
                ticket.Kunde = ticket.Kunde is not null && kunden.TryGetValue(ticket.Kunde.KundeKey, out var kunde) ? kunde : ticket.Kunde;
                ticket.Lieferant = ticket.Lieferant is not null && lieferanten.TryGetValue(ticket.Lieferant.LieferantKey, out var lieferant) ? lieferant : ticket.Lieferant;
                // The message list is replaced as a whole by what is stored. Messages added with
                // AddMessage but not yet saved are no longer in it afterwards.
                ticket.Messages = messages[ticket.Key.Identifier].Select(m =>
                {
                    // The subject strips this ticket's number out of the stored text, so ToString
                    // adds it back exactly once.
                    var ofMessage = addresses[m.Row.Key].ToList();
                    return new Message
                    {
                        Key = new TicketItemKey(m.Row.Key),
                        CreationDate = m.Row.Erstellt,
                        Direction = m.Row.Richtung,
                        Subject = MessageSubject.GetValidMessageSubject(m.Row.Betreff, ticket.UniqueId),
                        PlainTextContent = m.Row.Inhalt,
                        Creator = m.Row.Ersteller,
                        AbsenderAntwortkanal = ofMessage.Where(a => a.Typ == NachrichtTyp.Absender).Select(a => a.Channel).FirstOrDefault(),
                        AntwortAnAntwortkanal = ofMessage.Where(a => a.Typ == NachrichtTyp.AntwortAn).Select(a => a.Channel).ToList(),
                        Empfaenger = ofMessage.Where(a => a.Typ == NachrichtTyp.Empfaenger).Select(a => a.Channel).ToList(),
                        Cc = ofMessage.Where(a => a.Typ == NachrichtTyp.Kopie).Select(a => a.Channel).ToList(),
                        EmailEingangskanalKey = m.Row.Eingang > 0 ? new EmailEingangskanalKey(m.Row.Eingang) : null,
                        EmailAusgangskanalKey = m.Row.Ausgang > 0 ? new AusgangskanalKey(m.Row.Ausgang) : null,
                        EingebetteteBilderAnzeigen = m.Row.Bilder,
                        Vorgaenge = vorgaenge[m.Row.Key].Select(v => v.Vorgang).ToList(),
                    };
                }).ToList();
            }

            return tickets;
        }

        /// <summary>One ticket, completely loaded; null when it does not exist.</summary>
        public virtual TicketAggregate GetTicket(TicketKey ticketKey, BenutzerKey benutzer, IAnhangWhitelistAggregate anhangWhitelistAggregate) =>
            GetTickets(new HashSet<TicketKey> { ticketKey }, benutzer, anhangWhitelistAggregate).SingleOrDefault();

        /// <summary>A message's contents: its HTML with the linked records as links, whether its images may show and its attachments.</summary>
        public static TicketdetailsNachrichtMitInhalt LoadMessageData(TicketdetailsNachricht message, BenutzerKey benutzer, IAnhangWhitelistAggregate anhangWhitelistAggregate)
        {
            // One connection serves the content, linked-record and attachment queries of this
            // message.
            using var connection = TicketsystemDatabase.Open();
            // When the message row is missing, FirstOrDefault gives a tuple of nulls and false,
            // and the code below still runs with empty text.
            var content = TicketsystemDatabase.Query(connection, null, SelectMessageContentSql, r => (Text: r.GetString("cInhalt"), Html: r.GetString("cInhaltHtml"),
                Absender: r.GetString("cAbsender"), Bilder: r.GetBool("nEingebetteteBilderAnzeigen")), ("@kNachricht", message.Key.Identifier)).FirstOrDefault();
            // Messages stored without HTML get their plain text encoded and wrapped by
            // PlainTextToHtml.
            var html = string.IsNullOrEmpty(content.Html) ? PlainTextToHtml(content.Text) : content.Html;
            // The sender address row takes precedence; the stored cAbsender is only the fallback.
            var sender = message.AbsenderAntwortkanal?.ResponseAddress ?? content.Absender;
            // Outgoing messages count as trusted without any whitelist check; incoming ones only
            // when IsTrustedSender agrees.
            var trusted = message.Richtung == MessageDirection.Outgoing || IsTrustedSender(anhangWhitelistAggregate, sender);
            // The Replace target must match the WHERE clause of SelectVorgaengeSql character for
            // character. Otherwise the query keeps @kTickets, which this call does not supply.
            var vorgaenge = TicketsystemDatabase.Query(connection, null, SelectVorgaengeSql.Replace(
                    "WHERE n.kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ','))", "WHERE n.kNachricht = @kNachricht"),
                ReadVorgang, ("@kNachricht", message.Key.Identifier));
            var anhaenge = TicketsystemDatabase.Query(connection, null, SelectMessageAttachmentsSql, r =>
            {
                var status = (FreigabeStatus)r.GetInt("nFreigabeStatus");
                var fileName = r.GetString("cDateiname");
                var extension = System.IO.Path.GetExtension(fileName);
                // The file is described without content and with a DateiKey built without an id.
                // Its bytes stay in the database until LoadAttachmentContentsFromDatabase reads
                // them by attachment key.
                var file = new AttachmentFile(new DateiKey(), null, System.IO.Path.GetFileNameWithoutExtension(fileName), extension, r.GetInt("nGroesse"), null, fileName, null);
                // Release is decided per attachment from its stored state, the sender's trust and
                // its extension.
                return new MessageAttachment(IsReleased(status, trusted, anhangWhitelistAggregate, extension), status, new NachrichtAnhangKey(r.GetInt("kNachrichtAnhang")), file);
            }, ("@kNachricht", message.Key.Identifier));
            // Both HTML forms are returned, before and after linking records. Remote images are
            // detected in the unlinked HTML.
            return new TicketdetailsNachrichtMitInhalt
            {
                Nachricht = message,
                HtmlContentsVorVorgangserkennung = html,
                HtmlContentNachVorgangserkennung = LinkVorgaenge(html, vorgaenge),
                PlainTextContent = content.Text,
                IstVonVertrauenswuerdigemAbsender = trusted,
                BilderAnzeigen = content.Bilder,
                HatRemoteBilderInHtml = Message.HasRemoteImages(html),
                Anhaenge = anhaenge,
            };
        }

        /// <summary>The user's stored draft for the ticket (null without one) and the message answered.</summary>
        public static MessageContentData LoadMessageDraftAndMessageContent(TicketKey ticketKey, TicketdetailsNachricht nachricht, BenutzerKey benutzer,
            TicketdetailsNachrichtMitInhalt contents, IAnhangWhitelistAggregate anhangWhitelistAggregate) =>
            new(DraftService.LoadMessageDraft(ticketKey, benutzer), contents ?? LoadMessageData(nachricht, benutzer, anhangWhitelistAggregate));

        /// <summary>
        /// Reads a note's text and files only when it is opened. A missing note yields empty text
        /// and no files.
        /// </summary>
        public static TicketdetailsNotizMitInhalt LoadNotizData(TicketdetailsNotiz notiz)
        {
            var rows = TicketsystemDatabase.Query(SelectNoteContentSql, ReadItemContent, ("@kNotiz", notiz.Key.Identifier));
            // The text comes from the first row, since every row repeats it. Rows without a file
            // are the empty side of the LEFT JOIN and are skipped.
            return new TicketdetailsNotizMitInhalt(notiz, rows.FirstOrDefault().Html ?? string.Empty, rows.Where(r => r.File is not null).Select(r => r.File).ToList());
        }

        /// <summary>
        /// Same as LoadNotizData, for a phone call's text and files.
        /// </summary>
        public static TicketdetailsTelefonatMitInhalt LoadTelefonatData(TicketdetailsTelefonat telefonat)
        {
            var rows = TicketsystemDatabase.Query(SelectCallContentSql, ReadItemContent, ("@kTelefonat", telefonat.Key.Identifier));
            return new TicketdetailsTelefonatMitInhalt(telefonat, rows.FirstOrDefault().Html ?? string.Empty, rows.Where(r => r.File is not null).Select(r => r.File).ToList());
        }

        /// <summary>
        /// Maps one content row; a kDatei of zero or less means the row has no file. Path splits
        /// the name at the last dot, so "Lieferschein.final.pdf" gives "Lieferschein.final" and
        /// ".pdf".
        /// </summary>
        private static (string Html, TicketdetailsAnhang File) ReadItemContent(IDataRecord r)
        {
            var fileName = r.GetString("cDateiname");
            return (r.GetString("cInhalt"), r.GetInt("kDatei") > 0
                ? new TicketdetailsAnhang(new DateiKey(r.GetInt("kDatei")), System.IO.Path.GetFileNameWithoutExtension(fileName), System.IO.Path.GetExtension(fileName),
                    r.GetString("cHash"))
                : null);
        }

        /// <summary>Stores a note with its files (read from their paths) on the ticket.</summary>
        public virtual Note CreateNoteAndAddToTicket(TicketKey ticketKey, string htmlContent, IEnumerable<string> filePaths, User ersteller)
        {
            // One timestamp serves the note row, the ticket's change date and the returned Note.
            var now = DateTime.Now;
            // Files are read from disk before the connection opens, so a missing or unreadable
            // path throws before anything is written.
            var files = ToFiles(filePaths, ersteller);
            using var connection = TicketsystemDatabase.Open();
            // Everything below runs in one transaction. An exception before Commit leaves nothing
            // stored, because disposing an uncommitted transaction rolls it back.
            using var transaction = connection.BeginTransaction();
            // Scalar returns the new key produced by SCOPE_IDENTITY.
            var key = Convert.ToInt32(TicketsystemDatabase.Scalar(connection, transaction, InsertNoteSql, ("@kTicket", ticketKey.Identifier),
                ("@kBenutzer", ersteller.Key.Identifier), ("@cInhalt", htmlContent), ("@dErstellt", now)));
            // For each file, the file row is inserted first to get its kDatei, then the link row.
            // ToList forces these lazy inserts to run now, before Commit.
            var attachments = files.Select(f => new NoteAttachment(new NotizAnhangKey(Convert.ToInt32(TicketsystemDatabase.Scalar(connection, transaction,
                "INSERT INTO Ticketsystem.tNotizAnhang (kNotiz, kDatei) VALUES (@kNotiz, @kDatei); SELECT CAST(SCOPE_IDENTITY() AS INT);",
                ("@kNotiz", key), ("@kDatei", FileService.Insert(connection, transaction, f, ersteller.Key))))), f)).ToList();
            // Stamps the ticket in the same transaction, so its change date only moves if the note
            // is stored too.
            TicketsystemDatabase.Execute(connection, transaction, TouchTicketSql, ("@kTicket", ticketKey.Identifier), ("@dJetzt", now));
            transaction.Commit();
            // The returned Note carries the new key and the attachments with their link keys,
            // without reloading anything from the database.
            return new Note(new NotizKey(key), ticketKey, ersteller, htmlContent, now, attachments);
        }

        /// <summary>Stores a phone call with its files (read from their paths) on the ticket.</summary>
        public virtual Telefonat CreateTelefonatAndAddToTicket(TicketKey ticketKey, string telefonnummer, string htmlContent, MessageDirection direction,
            IEnumerable<string> filePaths, User user)
        {
            // As for notes, one timestamp is used for the call row, the ticket stamp and the
            // returned object.
            var now = DateTime.Now;
            var files = ToFiles(filePaths, user);
            using var connection = TicketsystemDatabase.Open();
            using var transaction = connection.BeginTransaction();
            // The direction is stored as its enum number in nRichtung.
            var key = Convert.ToInt32(TicketsystemDatabase.Scalar(connection, transaction, InsertCallSql, ("@kTicket", ticketKey.Identifier),
                ("@kBenutzer", user.Key.Identifier), ("@nRichtung", (int)direction), ("@cTelefonnummer", telefonnummer), ("@cInhalt", htmlContent), ("@dErstellt", now)));
            // Same two-step insert per file as for notes; ToList runs it inside the transaction.
            var attachments = files.Select(f => new TelefonatAttachment(new TelefonatAnhangKey(Convert.ToInt32(TicketsystemDatabase.Scalar(connection, transaction,
                "INSERT INTO Ticketsystem.tTelefonatAnhang (kTelefonat, kDatei) VALUES (@kTelefonat, @kDatei); SELECT CAST(SCOPE_IDENTITY() AS INT);",
                ("@kTelefonat", key), ("@kDatei", FileService.Insert(connection, transaction, f, user.Key))))), f)).ToList();
            TicketsystemDatabase.Execute(connection, transaction, TouchTicketSql, ("@kTicket", ticketKey.Identifier), ("@dJetzt", now));
            transaction.Commit();
            // The returned call carries the new key and the link keys of its attachments.
            return new Telefonat(new TelefonatKey(key), ticketKey, user, direction, telefonnummer, htmlContent, now, attachments);
        }

        /// <summary>
        /// A null path list gives no files. Each file is read whole into memory; its size is the
        /// byte count and its hash comes from FileService.GetHash.
        /// </summary>
        private static List<AttachmentFile> ToFiles(IEnumerable<string> filePaths, User user) =>
            (filePaths ?? Enumerable.Empty<string>()).Select(path =>
            {
                var contents = System.IO.File.ReadAllBytes(path);
                return new AttachmentFile(new DateiKey(), user.Key, System.IO.Path.GetFileNameWithoutExtension(path), System.IO.Path.GetExtension(path), contents.Length,
                    FileService.GetHash(contents), path, contents);
            }).ToList();

        /// <summary>Records of the ticket's customer or supplier from the last 90 days, newest first, to attach to an answer.</summary>
        public virtual IReadOnlyCollection<InteressanterVorgang> GetInteressanteVorgaengeFor(TicketKey ticketKey) =>
            TicketsystemDatabase.Query(@"SELECT TOP (20) vn.nVorgangsTyp, vn.cVorgangId, vn.cNummer, MAX(n.dErstellt) AS dDatum
FROM Ticketsystem.tTicket t
JOIN Ticketsystem.tVorgangsnummer vn ON (t.kKunde IS NOT NULL AND vn.kKunde = t.kKunde) OR (t.kLieferant IS NOT NULL AND vn.kLieferant = t.kLieferant)
LEFT JOIN Ticketsystem.tNachrichtVorgang nv ON nv.nVorgangsTyp = vn.nVorgangsTyp AND nv.cVorgangId = vn.cVorgangId
LEFT JOIN Ticketsystem.tNachricht n ON n.kNachricht = nv.kNachricht
WHERE t.kTicket = @kTicket
GROUP BY vn.nVorgangsTyp, vn.cVorgangId, vn.cNummer
ORDER BY MAX(n.dErstellt) DESC", r => new InteressanterVorgang((VorgangsTyp)r.GetInt("nVorgangsTyp"), r.GetString("cVorgangId"), r.GetString("cNummer"),
                r.GetNullableDate("dDatum") ?? DateTime.Today), ("@kTicket", ticketKey.Identifier));

        /// <summary>Per ticket, its number and the address of the mailbox the answer goes out through.</summary>
        public virtual IList<AdditionalRespondInfo> GetAdditionalRespondInfos(ISet<TicketKey> ticketKeys, AusgangskanalKey ausgangskanalKey)
        {
            // An empty set returns an empty list without a query.
            if (ticketKeys.Count == 0)
            {
                return new List<AdditionalRespondInfo>();
            }

            // The outgoing mailbox is joined by the given key alone, so every row carries the same
            // address. A null or unknown key leaves the address empty.
            return TicketsystemDatabase.Query(@"SELECT t.kTicket, t.cTicketNummer, a.cEmailAdresse
FROM Ticketsystem.tTicket t LEFT JOIN Ticketsystem.tEmailAusgangskanal a ON a.kEmailAusgangskanal = @kEmailAusgangskanal
WHERE t.kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ','))",
                r => new AdditionalRespondInfo(new TicketKey(r.GetInt("kTicket")), r.GetString("cTicketNummer"), r.GetString("cEmailAdresse") ?? string.Empty),
                ("@kEmailAusgangskanal", ausgangskanalKey?.Identifier), ("@kTickets", TicketsystemDatabase.IdList(ticketKeys.Select(k => k.Identifier))));
        }

        /// <summary>Makes the user the assignee unless somebody else is; false when somebody else is.</summary>
        public virtual bool TryUpdateBearbeiterForAnswering(TicketKey ticketKey, BenutzerKey benutzer) =>
            TicketsystemDatabase.Execute(TakeOverSql, ("@kTicket", ticketKey.Identifier), ("@kBenutzer", benutzer.Identifier), ("@dJetzt", DateTime.Now)) > 0;

        /// <summary>Makes the user the assignee of all tickets, or of none when somebody else works on one of them.</summary>
        public virtual bool TryUpdateBearbeiterForAnswering(ISet<TicketKey> ticketKeys, BenutzerKey benutzer)
        {
            // All takeovers share one transaction, so either every ticket changes hands or none
            // does.
            using var connection = TicketsystemDatabase.Open();
            using var transaction = connection.BeginTransaction();
            var now = DateTime.Now;
            foreach (var ticketKey in ticketKeys)
            {
                // Execute returns the number of rows changed. 0 means another user is the assignee
                // or the ticket does not exist.
                if (TicketsystemDatabase.Execute(connection, transaction, TakeOverSql, ("@kTicket", ticketKey.Identifier), ("@kBenutzer", benutzer.Identifier),
                        ("@dJetzt", now)) == 0)
                {
                    // Rolling back undoes the takeovers of the tickets handled before this one.
                    transaction.Rollback();
                    return false;
                }
            }

            // An empty set commits nothing and reports success.
            transaction.Commit();
            return true;
        }

        /// <summary>
        /// Assigns without checking who currently works on the ticket, through the same update as
        /// UpdateTicketBearbeiter.
        /// </summary>
        public virtual void ForceUpdateBearbeiterForAnswering(TicketKey ticketKey, BenutzerKey benutzer) =>
            UpdateTicketBearbeiter(new HashSet<TicketKey> { ticketKey }, benutzer);

        /// <summary>True when the stored assignee of the ticket is the given user (no assignee and an empty key count as equal).</summary>
        public virtual bool IsUserCurrentlyAssigned(TicketKey ticketKey, BenutzerKey benutzer) =>
            TicketsystemDatabase.Query("SELECT ISNULL(kBearbeiter, 0) AS kBearbeiter FROM Ticketsystem.tTicket WHERE kTicket = @kTicket",
                r => r.GetInt("kBearbeiter"), ("@kTicket", ticketKey.Identifier)).FirstOrDefault() == (benutzer?.Identifier ?? 0);

        /// <summary>Sets the assignee of the tickets; null removes it.</summary>
        public virtual void UpdateTicketBearbeiter(ISet<TicketKey> ticketKeys, BenutzerKey bearbeiterKey) =>
            UpdateTickets(SetAssigneeSql, ticketKeys, ("@kBenutzer", TicketsystemDatabase.KeyOrNull(bearbeiterKey)));

        /// <summary>
        /// Task.Run moves the update onto a thread-pool thread; the caller awaits the returned
        /// task.
        /// </summary>
        public virtual Task UpdateTicketStatusAsync(ISet<TicketKey> ticketKeys, StatusKey statusKey) =>
            Task.Run(() => UpdateTickets(SetStatusSql, ticketKeys, ("@kStatus", statusKey?.Identifier)));

        /// <summary>
        /// The priority is stored as its enum number.
        /// </summary>
        public virtual void UpdateTicketPriority(ISet<TicketKey> ticketKeys, TicketPriority priority) =>
            UpdateTickets(SetPrioritySql, ticketKeys, ("@nPrioritaet", (int)priority));

        /// <summary>Sets customer and supplier of the tickets (null removes them) and marks the contact as known.</summary>
        public virtual void UpdateTicketKundeAndLieferant(ISet<TicketKey> ticketKeys, KundeKey kunde, LieferantKey lieferant) =>
            UpdateTickets(SetContactSql, ticketKeys, ("@kKunde", TicketsystemDatabase.KeyOrNull(kunde)),
                ("@kLieferant", TicketsystemDatabase.KeyOrNull(lieferant)));

        private static void UpdateTickets(string sql, ISet<TicketKey> ticketKeys, params (string Name, object Value)[] values)
        {
            if (ticketKeys.Count == 0)
            {
                return;
            }

            TicketsystemDatabase.Execute(sql, values.Concat(new (string, object)[]
            {
                ("@kTickets", TicketsystemDatabase.IdList(ticketKeys.Select(k => k.Identifier))), ("@dJetzt", DateTime.Now),
            }).ToArray());
        }

        /// <summary>Lets the message show its embedded images from now on.</summary>
        public virtual void EnableEmbeddedImagesFor(TicketItemKey messageKey, BenutzerKey benutzer) =>
            TicketsystemDatabase.Execute(EnableImagesSql, ("@kNachricht", messageKey.Identifier));

        /// <summary>Moves everything of the merged tickets onto the kept ticket and deletes the merged ones, in one transaction.</summary>
        public virtual void MergeTickets(TicketKey ticketToKeep, IList<TicketKey> ticketsToRemove)
        {
            // Keys for which != with ticketToKeep holds become the sources. When none remain,
            // nothing is run.
            var sources = ticketsToRemove.Where(k => k != ticketToKeep).ToList();
            if (sources.Count == 0)
            {
                return;
            }

            using var connection = TicketsystemDatabase.Open();
            using var transaction = connection.BeginTransaction();
            // The whole merge script is one command in one transaction. If it fails, Commit is not
            // reached and the transaction rolls back on dispose.
            TicketsystemDatabase.Execute(connection, transaction, MergeSql, ("@kZiel", ticketToKeep.Identifier),
                ("@kQuellen", TicketsystemDatabase.IdList(sources.Select(k => k.Identifier))), ("@dJetzt", DateTime.Now));
            transaction.Commit();
        }

        /// <summary>Releases or withdraws message attachments.</summary>
        public virtual void UpdateAttachmentSharedState(List<NachrichtAnhangKey> anhaenge, FreigabeStatus freigabeStatus, BenutzerKey benutzer)
        {
            // An empty list returns at once, without a query.
            if (anhaenge.Count == 0)
            {
                return;
            }

            // The state is stored as its enum number on every listed attachment.
            TicketsystemDatabase.Execute(SetAttachmentStateSql, ("@nFreigabeStatus", (int)freigabeStatus),
                ("@kAnhaenge", TicketsystemDatabase.IdList(anhaenge.Select(a => a.Identifier))));
        }

        /// <summary>Bytes, name without extension and extension of message attachments.</summary>
        public virtual IList<(byte[] FileBytes, string FileName, string FileType)> LoadAttachmentContentsFromDatabase(List<NachrichtAnhangKey> anhaenge) =>
            anhaenge.Count == 0
                ? new List<(byte[], string, string)>()
                : TicketsystemDatabase.Query(SelectAttachmentFilesSql, r => ((byte[])r["bInhalt"], System.IO.Path.GetFileNameWithoutExtension(r.GetString("cDateiname")),
                    System.IO.Path.GetExtension(r.GetString("cDateiname"))), ("@kAnhaenge", TicketsystemDatabase.IdList(anhaenge.Select(a => a.Identifier))));

        /// <summary>Bytes, name without extension and extension of stored files of notes and calls.</summary>
        public virtual IList<(byte[] FileBytes, string FileName, string FileType)> LoadAttachmentContentsFromDatabase(List<DateiKey> dateien) =>
            FileService.LoadFiles(dateien);

        /// <summary>The bytes of a stored file (of a note, call or draft).</summary>
        public virtual byte[] GetFileContents(DateiKey key) =>
            FileService.GetFileContents(new List<DateiKey> { key }).TryGetValue(key, out var contents) ? contents : null;

        /// <summary>
        /// Trusted only when the whitelist exists, its sender check is on, and either the full
        /// address or its domain is listed. Without a whitelist, with the check off or with a blank
        /// sender, the result is false.
        /// </summary>
        internal static bool IsTrustedSender(IAnhangWhitelistAggregate whitelist, string sender)
        {
            if (whitelist is null || !whitelist.IstVertrauenswuerdigeAbsenderAktiv || string.IsNullOrWhiteSpace(sender))
            {
                return false;
            }

            // The domain is the text after the last '@'. A sender without '@' is checked as a
            // domain just as it is, as well as as an address.
            var domain = sender.Contains('@') ? sender.Substring(sender.LastIndexOf('@') + 1) : sender;
            return whitelist.DoesAbsenderExist(AbsenderTyp.Email, sender) || whitelist.DoesAbsenderExist(AbsenderTyp.Domain, domain);
        }

        /// <summary>
        /// An attachment opens without asking when it is new or was released; a flagged one when its sender is trusted or its file type allowed.
        /// </summary>
        internal static bool IsReleased(FreigabeStatus status, bool trustedSender, IAnhangWhitelistAggregate whitelist, string extension) => status switch
        {
            FreigabeStatus.New or FreigabeStatus.ShareAccepted => true,
            FreigabeStatus.Flagged => trustedSender || (whitelist is not null && whitelist.IstErlaubteDateitypenAktiv &&
                whitelist.GetDateitypen().Any(d => string.Equals(d.Dateityp, extension?.TrimStart('.'), StringComparison.OrdinalIgnoreCase))),
            _ => false,
        };

        /// <summary>Puts a link on every mention of a linked record in the message's text (not inside tags).</summary>
        internal static string LinkVorgaenge(string html, IEnumerable<ZugeordneterVorgang> vorgaenge)
        {
            // Records with a blank name are skipped. A name that appears more than once is linked
            // only once, using the first record with that name.
            foreach (var vorgang in vorgaenge.Where(v => !string.IsNullOrWhiteSpace(v.Vorgangsbezeichnung)).DistinctBy(v => v.Vorgangsbezeichnung))
            {
                // The lookbehind lets a match start only where no '<' lies between it and a
                // preceding '>' or the start of the text, so matches fall outside tags. The guards
                // on both sides reject matches inside longer words or hyphenated codes: with the
                // name AU-100, "AU-100 sent" is linked but "AU-1001" is not. The match is wrapped
                // in a link of VorgangLinkScheme plus the record's type name, a slash and its
                // escaped id.
                html = Regex.Replace(html ?? string.Empty, @"(?<=>[^<]*|^[^<]*)(?<![\w-])" + Regex.Escape(vorgang.Vorgangsbezeichnung) + @"(?![\w-])",
                    m => $"<a href=\"{VorgangLinkScheme}{vorgang.Typ}/{Uri.EscapeDataString(vorgang.Id ?? string.Empty)}\">{m.Value}</a>");
            }

            // With no records, the input is returned unchanged, even when it is null.
            return html;
        }

        /// <summary>
        /// HTML-encodes the text, turns CRLF and LF line ends into &lt;br /&gt;, and wraps the
        /// result in html and body tags; null counts as empty text. For example, "a\r\nb" gives
        /// "&lt;html&gt;&lt;body&gt;a&lt;br /&gt;b&lt;/body&gt;&lt;/html&gt;".
        /// </summary>
        internal static string PlainTextToHtml(string text) =>
            "<html><body>" + System.Net.WebUtility.HtmlEncode(text ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "<br />") + "</body></html>";
    }
}
