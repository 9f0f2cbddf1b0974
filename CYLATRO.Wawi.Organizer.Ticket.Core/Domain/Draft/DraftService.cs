/*
 * Stores and restores each user's unsent mail answers, notes and phone calls per ticket in
 * Ticketsystem.tEntwurf, telling the kinds apart by nTyp. Each kind's public Load, Save and Delete
 * goes through one generic Load, Save or Delete. The kind passes its nTyp and delegates that build
 * its object or pick its columns and files. Saving runs in one transaction and first deletes the
 * user's stored draft of that kind on that ticket, with its files, before inserting the new one.
 * Mail receivers are kept as prefixed lines in cEmpfaenger.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft
{
    /// <summary>
    /// Keeps the users' unsent answers, notes and calls (Ticketsystem.tEntwurf, files in tEntwurfAnhang): one draft of each kind per user and
    /// ticket; saving one replaces the stored one. Draft files are stored in Ticketsystem.tDatei and read back by their key.
    /// </summary>
    public static class DraftService
    {
        /// <summary>
        /// These are the nTyp values. Every query filters on them, so the three kinds never replace
        /// or load one another.
        /// </summary>
        internal const int TypNachricht = 0;
        internal const int TypNotiz = 1;
        internal const int TypTelefonat = 2;

        /// <summary>
        /// Deletes files first, then link rows, then drafts. The files are reachable only through
        /// the link rows and the draft, so this order must hold. It removes every draft of that
        /// ticket, user and kind, not a single kEntwurf.
        /// </summary>
        internal const string DeleteExistingSql = @"DELETE d FROM Ticketsystem.tDatei d JOIN Ticketsystem.tEntwurfAnhang a ON a.kDatei = d.kDatei
JOIN Ticketsystem.tEntwurf e ON e.kEntwurf = a.kEntwurf WHERE e.kTicket = @kTicket AND e.kBenutzer = @kBenutzer AND e.nTyp = @nTyp;
DELETE a FROM Ticketsystem.tEntwurfAnhang a JOIN Ticketsystem.tEntwurf e ON e.kEntwurf = a.kEntwurf
WHERE e.kTicket = @kTicket AND e.kBenutzer = @kBenutzer AND e.nTyp = @nTyp;
DELETE FROM Ticketsystem.tEntwurf WHERE kTicket = @kTicket AND kBenutzer = @kBenutzer AND nTyp = @nTyp;";

        /// <summary>
        /// The trailing SELECT returns the new kEntwurf, which Save reads as a scalar to link the
        /// files.
        /// </summary>
        internal const string InsertSql = @"INSERT INTO Ticketsystem.tEntwurf (kTicket, kBenutzer, nTyp, cInhalt, cEmpfaenger, cBetreff, kEmailAusgangskanal, nRichtung,
    cTelefonnummer, dGeaendert)
VALUES (@kTicket, @kBenutzer, @nTyp, @cInhalt, @cEmpfaenger, @cBetreff, @kEmailAusgangskanal, @nRichtung, @cTelefonnummer, @dGeaendert);
SELECT CAST(SCOPE_IDENTITY() AS INT);";

        internal const string InsertAttachmentSql = @"INSERT INTO Ticketsystem.tEntwurfAnhang (kEntwurf, kDatei) VALUES (@kEntwurf, @kDatei)";

        internal const string DeleteSql = @"DELETE d FROM Ticketsystem.tDatei d JOIN Ticketsystem.tEntwurfAnhang a ON a.kDatei = d.kDatei WHERE a.kEntwurf = @kEntwurf;
DELETE FROM Ticketsystem.tEntwurfAnhang WHERE kEntwurf = @kEntwurf;
DELETE FROM Ticketsystem.tEntwurf WHERE kEntwurf = @kEntwurf;";

        /// <summary>
        /// If more than one row exists, the one changed most recently wins.
        /// </summary>
        internal const string SelectSql = @"SELECT TOP 1 kEntwurf, cInhalt, cEmpfaenger, cBetreff, kEmailAusgangskanal, nRichtung, cTelefonnummer
FROM Ticketsystem.tEntwurf WHERE kTicket = @kTicket AND kBenutzer = @kBenutzer AND nTyp = @nTyp ORDER BY dGeaendert DESC";

        internal const string SelectAttachmentsSql = @"SELECT d.kDatei, d.cDateiname, d.cHash, d.nGroesse FROM Ticketsystem.tEntwurfAnhang a
JOIN Ticketsystem.tDatei d ON d.kDatei = a.kDatei WHERE a.kEntwurf = @kEntwurf ORDER BY a.kEntwurfAnhang";

        /// <summary>
        /// These prefix the lines of cEmpfaenger, e.g. "to:a@x\ncc:b@y\nbcc:c@z".
        /// </summary>
        private const string To = "to:";
        private const string Cc = "cc:";
        private const string Bcc = "bcc:";

        /// <summary>
        /// A kEmailAusgangskanal of 0 gives no mailbox key, and a null subject or text becomes
        /// empty. The first to: line is the reply address, while cc: and bcc: lines fill the lists.
        /// Each stored file is wrapped as a MessageAttachment with FreigabeStatus.New and a fresh
        /// NachrichtAnhangKey. Returns null when there is no draft.
        /// </summary>
        public static MessageDraft LoadMessageDraft(TicketKey ticketKey, BenutzerKey benutzer) =>
            Load(ticketKey, benutzer, TypNachricht, (row, files) =>
            {
                var receivers = ReadReceivers(row.Empfaenger);
                return new MessageDraft(new MessageDraftKey(row.Key), ticketKey, row.Ausgangskanal > 0 ? new AusgangskanalKey(row.Ausgangskanal) : null,
                    row.Betreff ?? string.Empty, row.Inhalt ?? string.Empty,
                    receivers.Where(x => x.Prefix == To).Select(x => x.Channel).FirstOrDefault(),
                    receivers.Where(x => x.Prefix == Cc).Select(x => x.Channel).ToList(),
                    receivers.Where(x => x.Prefix == Bcc).Select(x => x.Channel).ToList(),
                    files.Select(f => new MessageDraftAttachment(new MessageDraftAttachmentKey(f.Key.Identifier), f.Name,
                        new MessageAttachment(true, FreigabeStatus.New, new NachrichtAnhangKey(), f))).ToList());
            });

        public static NoteDraft LoadNoteDraft(TicketKey ticketKey, BenutzerKey benutzer) =>
            Load(ticketKey, benutzer, TypNotiz, (row, files) => new NoteDraft(new NoteDraftKey(row.Key), ticketKey, row.Inhalt ?? string.Empty,
                files.Select(f => new NoteDraftAttachment(new NoteDraftAttachmentKey(f.Key.Identifier), f.Path, new NoteAttachment(new NotizAnhangKey(), f))).ToList()));

        /// <summary>
        /// nRichtung is cast back to MessageDirection, the reverse of the int cast in
        /// SaveTelefonatDrafts.
        /// </summary>
        public static TelefonatDraft LoadTelefonatDraft(TicketKey ticketKey, BenutzerKey benutzer) =>
            Load(ticketKey, benutzer, TypTelefonat, (row, files) => new TelefonatDraft(new TelefonatDraftKey(row.Key), ticketKey, row.Inhalt ?? string.Empty,
                row.Telefonnummer ?? string.Empty, (MessageDirection)row.Richtung,
                files.Select(f => new TelefonatDraftAttachment(new TelefonatDraftAttachmentKey(f.Key.Identifier), f.Path, new TelefonatAttachment(new TelefonatAnhangKey(), f)))
                    .ToList()));

        /// <summary>
        /// Mail drafts store subject, receivers and mailbox; their direction is always 0 and their
        /// phone number null.
        /// </summary>
        public static void SaveMessageDrafts(List<MessageDraft> drafts, BenutzerKey benutzer) =>
            Save(drafts, benutzer, TypNachricht, d => (d.Subject, WriteReceivers(d), d.AusgangskanalKey?.Identifier, 0, null),
                d => d.Attachments.Select(a => a.Attachment.File));

        public static void SaveNoteDrafts(List<NoteDraft> drafts, BenutzerKey benutzer) =>
            Save(drafts, benutzer, TypNotiz, d => (null, null, null, 0, null), d => d.Attachments.Select(a => a.Attachment.File));

        public static void SaveTelefonatDrafts(List<TelefonatDraft> drafts, BenutzerKey benutzer) =>
            Save(drafts, benutzer, TypTelefonat, d => (null, null, null, (int)d.Direction, d.TelephoneNumber), d => d.Attachments.Select(a => a.Attachment.File));

        public static void DeleteMessageDrafts(List<MessageDraft> drafts) => Delete(drafts);

        public static void DeleteNoteDrafts(List<NoteDraft> drafts) => Delete(drafts);

        public static void DeleteTelefonatDrafts(List<TelefonatDraft> drafts) => Delete(drafts);

        /// <summary>
        /// Both queries share one connection without a transaction. No draft row gives null, so
        /// callers see a missing draft as null rather than an empty one. File names are split for
        /// AttachmentFile, e.g. "Rechnung.pdf" gives "Rechnung" and ".pdf", and the loading user is
        /// set as the file's user.
        /// </summary>
        private static T Load<T>(TicketKey ticketKey, BenutzerKey benutzer, int typ, Func<DraftRow, List<AttachmentFile>, T> create)
            where T : class
        {
            using var connection = TicketsystemDatabase.Open();
            var row = TicketsystemDatabase.Query(connection, null, SelectSql, r => new DraftRow(r.GetInt("kEntwurf"), r.GetString("cInhalt"), r.GetString("cEmpfaenger"),
                    r.GetString("cBetreff"), r.GetInt("kEmailAusgangskanal"), r.GetInt("nRichtung"), r.GetString("cTelefonnummer")),
                ("@kTicket", ticketKey.Identifier), ("@kBenutzer", benutzer.Identifier), ("@nTyp", typ)).FirstOrDefault();
            if (row is null)
            {
                return null;
            }

            var files = TicketsystemDatabase.Query(connection, null, SelectAttachmentsSql, r =>
            {
                var fileName = r.GetString("cDateiname");
                return new AttachmentFile(new DateiKey(r.GetInt("kDatei")), benutzer, System.IO.Path.GetFileNameWithoutExtension(fileName),
                    System.IO.Path.GetExtension(fileName), r.GetInt("nGroesse"), r.GetString("cHash"), fileName, null);
            }, ("@kEntwurf", row.Key));
            return create(row, files);
        }

        private static void Save<T>(List<T> drafts, BenutzerKey benutzer, int typ, Func<T, (string Betreff, string Empfaenger, int? Ausgangskanal, int Richtung, string Telefonnummer)> fields,
            Func<T, IEnumerable<AttachmentFile>> files)
            where T : TicketItemDraftBase
        {
            // An empty list opens no connection.
            if (drafts.Count == 0)
            {
                return;
            }

            using var connection = TicketsystemDatabase.Open();
            using var transaction = connection.BeginTransaction();
            foreach (var draft in drafts)
            {
                var (betreff, empfaenger, ausgangskanal, richtung, telefonnummer) = fields(draft);
                // The draft's own Identifier plays no part, because replacement goes by ticket,
                // user and kind. Of two drafts for the same ticket in one list, only the later one
                // stays stored.
                TicketsystemDatabase.Execute(connection, transaction, DeleteExistingSql,
                    ("@kTicket", draft.TicketKey.Identifier), ("@kBenutzer", benutzer.Identifier), ("@nTyp", typ));
                // dGeaendert takes the local time, which SelectSql orders by.
                var key = Convert.ToInt32(TicketsystemDatabase.Scalar(connection, transaction, InsertSql,
                    ("@kTicket", draft.TicketKey.Identifier), ("@kBenutzer", benutzer.Identifier), ("@nTyp", typ), ("@cInhalt", draft.HtmlContent),
                    ("@cEmpfaenger", empfaenger), ("@cBetreff", betreff), ("@kEmailAusgangskanal", ausgangskanal), ("@nRichtung", richtung),
                    ("@cTelefonnummer", telefonnummer), ("@dGeaendert", DateTime.Now)));
                // Every file is stored anew through FileService.Insert, including files loaded
                // with the draft, since the delete above removed the old tDatei rows.
                foreach (var file in files(draft))
                {
                    TicketsystemDatabase.Execute(connection, transaction, InsertAttachmentSql,
                        ("@kEntwurf", key), ("@kDatei", FileService.Insert(connection, transaction, file, benutzer)));
                }
            }

            // Nothing is kept until this commit. If any statement throws, the transaction is
            // disposed uncommitted and rolled back.
            transaction.Commit();
        }

        private static void Delete<T>(List<T> drafts)
            where T : TicketItemDraftBase
        {
            // Drafts with Identifier 0 were never stored and are skipped; when none remain, no
            // connection is opened.
            var stored = drafts.Where(d => d.Identifier > 0).ToList();
            if (stored.Count == 0)
            {
                return;
            }

            using var connection = TicketsystemDatabase.Open();
            foreach (var draft in stored)
            {
                // Each draft's batch runs on its own without a transaction, so drafts deleted
                // before a failure stay deleted.
                TicketsystemDatabase.Execute(connection, null, DeleteSql, ("@kEntwurf", draft.Identifier));
            }
        }

        /// <summary>
        /// A null reply channel writes no to: line, null cc or bcc lists count as empty, and null
        /// entries are skipped. For example, reply a@x with cc b@y and a null gives
        /// "to:a@x\ncc:b@y".
        /// </summary>
        internal static string WriteReceivers(MessageDraft draft) =>
            string.Join("\n", (draft.ResponseChannel is null ? Enumerable.Empty<string>() : new[] { To + draft.ResponseChannel.ResponseAddress })
                .Concat((draft.CcChannels ?? new List<ResponseChannel>()).Where(c => c is not null).Select(c => Cc + c.ResponseAddress))
                .Concat((draft.BccChannels ?? new List<ResponseChannel>()).Where(c => c is not null).Select(c => Bcc + c.ResponseAddress)));

        /// <summary>
        /// Splits on \n, dropping empty lines, and tags each line with the first prefix it starts
        /// with, compared case-sensitively; "bcc:" lines don't start with "cc:". A line with no
        /// prefix gives a default tuple and is dropped. Each address becomes an Email channel with
        /// a new AntwortkanalKey and Availability.None, e.g. "cc:b@y" gives ("cc:", b@y).
        /// </summary>
        internal static List<(string Prefix, ResponseChannel Channel)> ReadReceivers(string text) =>
            (text ?? string.Empty).Split('\n', StringSplitOptions.RemoveEmptyEntries)
                .Select(line => new[] { To, Cc, Bcc }.Where(p => line.StartsWith(p, StringComparison.Ordinal))
                    .Select(p => (p, new ResponseChannel(new AntwortkanalKey(), OutputChannelType.Email, line.Substring(p.Length), Availability.None)))
                    .FirstOrDefault())
                .Where(x => x.Item1 is not null)
                .ToList();

        /// <summary>
        /// One tEntwurf row as read by Load; Ausgangskanal and Richtung hold the raw ints.
        /// </summary>
        internal sealed record DraftRow(int Key, string Inhalt, string Empfaenger, string Betreff, int Ausgangskanal, int Richtung, string Telefonnummer);
    }
}
