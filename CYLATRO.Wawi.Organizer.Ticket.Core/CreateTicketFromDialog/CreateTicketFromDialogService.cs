/*
 * Reads and writes the ticket data of the create/edit dialog with plain SQL against the
 * Ticketsystem and dbo tables through TicketsystemDatabase. GetEditDialogData runs its queries on
 * one connection: the ticket row first, which fails if absent, then groups, first message and its
 * attachments, the newest incoming message, and the full customer or supplier. PersistCreateTicket
 * inserts the ticket, then the first message under the new ticket key, then groups and
 * attachments; PersistUpdateTicket updates the ticket and optionally the first message before
 * applying the same group and attachment change sets. Both write methods commit only after every
 * statement ran.
 */
using System.Data;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Shared.ChangeTracking;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.CreateTicketFromDialog
{
    /// <summary>
    /// Loads a ticket for the create/edit dialog and stores what the dialog saved: a new ticket with its first message, or
    /// the changed fields of an existing one, each in one transaction.
    /// </summary>
    public class CreateTicketFromDialogService
    {
        /// <summary>
        /// Values of tNachricht.nRichtung: the dialog stores its messages as outgoing, and the
        /// newest-message query ranks incoming ones first.
        /// </summary>
        internal const int DirectionIncoming = 0;
        internal const int DirectionOutgoing = 1;

        /// <summary>
        /// The correlated COUNT gives the message count without loading messages;
        /// nVonBenutzerErstellt later decides which dialog fields are editable.
        /// </summary>
        internal const string SelectTicketSql = @"SELECT t.kTicket, t.cTicketNummer, t.cBetreff, t.kStatus, t.kBearbeiter, t.kKunde, t.kLieferant, t.nPrioritaet,
    t.dErinnerung, t.nVonBenutzerErstellt, (SELECT COUNT(*) FROM Ticketsystem.tNachricht n WHERE n.kTicket = t.kTicket) AS nNachrichten
FROM Ticketsystem.tTicket t WHERE t.kTicket = @kTicket";

        internal const string SelectGruppenSql = "SELECT kGruppe FROM Ticketsystem.tTicketGruppe WHERE kTicket = @kTicket";

        /// <summary>
        /// Earliest message by creation date, ties broken by the lowest key, so the same row is
        /// chosen every time.
        /// </summary>
        internal const string SelectFirstMessageSql = @"SELECT TOP 1 kNachricht, cBetreff, cInhaltHtml FROM Ticketsystem.tNachricht
WHERE kTicket = @kTicket ORDER BY dErstellt, kNachricht";

        internal const string SelectAttachmentsSql = @"SELECT kNachrichtAnhang, cDateiname, bInhalt, nFreigabeStatus FROM Ticketsystem.tNachrichtAnhang
WHERE kNachricht = @kNachricht AND nInline = 0 AND nFreigabeStatus <> @nGeloescht ORDER BY kNachrichtAnhang";

        /// <summary>The newest incoming message; a ticket without one (created in the dialog) gives its newest message.</summary>
        internal const string SelectNewestIncomingSql = @"SELECT TOP 1 kNachricht, ISNULL(cAntwortAdresse, ISNULL(cAbsender, N'')) AS cAntwortAdresse, nEingebetteteBilderAnzeigen
FROM Ticketsystem.tNachricht WHERE kTicket = @kTicket
ORDER BY CASE WHEN nRichtung = @nRichtung THEN 0 ELSE 1 END, dErstellt DESC, kNachricht DESC";

        /// <summary>
        /// The LEFT JOIN keeps the customer even without a matching address, whose columns then
        /// come back null; only the address with nStandard = 1 and nTyp = 1 is joined.
        /// </summary>
        internal const string SelectKundeSql = @"SELECT k.kKunde, k.cKundenNr, a.cFirma, a.cVorname, a.cName, a.cTel, a.cStrasse, a.cOrt, a.cPLZ, a.cMail
FROM dbo.tKunde k LEFT JOIN dbo.tAdresse a ON a.kKunde = k.kKunde AND a.nStandard = 1 AND a.nTyp = 1 WHERE k.kKunde = @kKunde";

        internal const string SelectLieferantSql = @"SELECT kLieferant, cLiefNr, cFirma, cKontakt, cTelZentralle, cEMail, cStrasse, cOrt, cPLZ
FROM dbo.tLieferant WHERE kLieferant = @kLieferant";

        internal const string InsertTicketSql = @"INSERT INTO Ticketsystem.tTicket (cTicketNummer, cBetreff, kStatus, kBearbeiter, kKunde, kLieferant, nPrioritaet,
    dErstellt, dGeaendert, kErsteller, dErinnerung, nVonBenutzerErstellt)
VALUES (@cTicketNummer, @cBetreff, @kStatus, @kBearbeiter, @kKunde, @kLieferant, @nPrioritaet, @dJetzt, @dJetzt, @kErsteller, @dErinnerung, 1);
SELECT CAST(SCOPE_IDENTITY() AS INT);";

        /// <summary>
        /// nVollstaendig and nEingebetteteBilderAnzeigen are fixed at 1; the returned key is needed
        /// to store the attachments under this message.
        /// </summary>
        internal const string InsertMessageSql = @"INSERT INTO Ticketsystem.tNachricht (kTicket, cBetreff, cInhalt, cInhaltHtml, nRichtung, dErstellt, nVollstaendig, nEingebetteteBilderAnzeigen)
VALUES (@kTicket, @cBetreff, @cInhalt, @cInhaltHtml, @nRichtung, @dJetzt, 1, 1);
SELECT CAST(SCOPE_IDENTITY() AS INT);";

        internal const string UpdateTicketSql = @"UPDATE Ticketsystem.tTicket SET kStatus = @kStatus, nPrioritaet = @nPrioritaet, kBearbeiter = @kBearbeiter,
    dErinnerung = @dErinnerung, kKunde = @kKunde, kLieferant = @kLieferant, dGeaendert = @dJetzt, cBetreff = ISNULL(@cBetreff, cBetreff)
WHERE kTicket = @kTicket";

        /// <summary>
        /// Matching kTicket too means a message key of another ticket updates no row.
        /// </summary>
        internal const string UpdateMessageSql = @"UPDATE Ticketsystem.tNachricht SET cBetreff = @cBetreff, cInhalt = @cInhalt, cInhaltHtml = @cInhaltHtml
WHERE kNachricht = @kNachricht AND kTicket = @kTicket";

        /// <summary>
        /// IF NOT EXISTS makes adding an already linked group a no-op instead of a duplicate row.
        /// </summary>
        internal const string InsertGruppeSql = @"IF NOT EXISTS (SELECT 1 FROM Ticketsystem.tTicketGruppe WHERE kTicket = @kTicket AND kGruppe = @kGruppe)
INSERT INTO Ticketsystem.tTicketGruppe (kTicket, kGruppe) VALUES (@kTicket, @kGruppe)";

        /// <summary>
        /// Deleting a group that is not linked affects no row and raises no error.
        /// </summary>
        internal const string DeleteGruppeSql = "DELETE FROM Ticketsystem.tTicketGruppe WHERE kTicket = @kTicket AND kGruppe = @kGruppe";

        /// <summary>
        /// Attachments stored here are never inline, so SelectAttachmentsSql lists them again.
        /// </summary>
        internal const string InsertAttachmentSql = @"INSERT INTO Ticketsystem.tNachrichtAnhang (kNachricht, cDateiname, bInhalt, nInline, nFreigabeStatus)
VALUES (@kNachricht, @cDateiname, @bInhalt, 0, @nFreigabeStatus)";

        /// <summary>
        /// Matching kNachricht too restricts the delete to attachments of the given message.
        /// </summary>
        internal const string DeleteAttachmentSql = "DELETE FROM Ticketsystem.tNachrichtAnhang WHERE kNachrichtAnhang = @kNachrichtAnhang AND kNachricht = @kNachricht";

        /// <summary>The ticket with its first message, newest incoming message, groups, customer or supplier, as the dialog edits it.</summary>
        public virtual EditTicketDialogDataContainer GetEditDialogData(TicketKey ticketKey, BenutzerKey benutzer, IAnhangWhitelistAggregate anhangWhitelistAggregate)
        {
            // One connection without a transaction serves every read below.
            using var connection = TicketsystemDatabase.Open();
            // The ticket row comes first because every later query uses its data, and a missing
            // ticket throws InvalidOperationException. An assignee, customer or supplier key not
            // greater than 0 becomes null; customer and supplier first get a container holding
            // only the key, filled further down.
            var container = TicketsystemDatabase.Query(connection, null, SelectTicketSql, r =>
            {
                // One flag sets all four edit switches: only tickets created in the dialog allow
                // editing subject, content and attachments.
                var isUserCreated = r.GetBool("nVonBenutzerErstellt");
                var bearbeiter = r.GetInt("kBearbeiter");
                return new EditTicketDialogDataContainer
                {
                    Key = new TicketKey(r.GetInt("kTicket")),
                    UniqueId = r.GetString("cTicketNummer"),
                    Status = new StatusKey(r.GetInt("kStatus")),
                    Agent = bearbeiter > 0 ? new BenutzerKey(bearbeiter) : null,
                    Priority = (TicketPriority)r.GetInt("nPrioritaet"),
                    Reminderdate = r.GetNullableDate("dErinnerung"),
                    MessagesCount = r.GetInt("nNachrichten"),
                    IsUserCreated = isUserCreated,
                    AreAttachmentsEditable = isUserCreated,
                    IsContentEditable = isUserCreated,
                    IsSubjectEditable = isUserCreated,
                    Kunde = r.GetInt("kKunde") is var kunde and > 0 ? new EditTicketDialogDataContainer.KundeDataContainer { Key = new KundeKey(kunde) } : null,
                    Lieferant = r.GetInt("kLieferant") is var lieferant and > 0 ? new EditTicketDialogDataContainer.LieferantDataContainer { Key = new LieferantKey(lieferant) } : null,
                };
            }, ("@kTicket", ticketKey.Identifier)).SingleOrDefault()
                ?? throw new InvalidOperationException($"Das Ticket {ticketKey.Identifier} existiert nicht.");

            container.Gruppen = TicketsystemDatabase.Query(connection, null, SelectGruppenSql, r => new LabelKey(r.GetInt("kGruppe")),
                ("@kTicket", ticketKey.Identifier));

            // A ticket without messages gets a container with a new, unsaved key instead of null,
            // so InitialMessage is never null after this line.
            container.InitialMessage = TicketsystemDatabase.Query(connection, null, SelectFirstMessageSql, r => new EditTicketDialogDataContainer.ErsteNachrichtDataContainer
            {
                Key = new TicketItemKey(r.GetInt("kNachricht")),
                Subject = r.GetString("cBetreff"),
                HtmlContent = r.GetString("cInhaltHtml"),
            }, ("@kTicket", ticketKey.Identifier)).SingleOrDefault() ?? new EditTicketDialogDataContainer.ErsteNachrichtDataContainer { Key = new TicketItemKey() };

            // Attachments are queried only for a stored message; the placeholder key has no rows.
            if (!container.InitialMessage.Key.IsNew())
            {
                container.InitialMessage.Attachments = TicketsystemDatabase.Query(connection, null, SelectAttachmentsSql, ReadAttachment,
                    ("@kNachricht", container.InitialMessage.Key.Identifier), ("@nGeloescht", (int)FreigabeStatus.WasDeleted));
            }

            // Ranks incoming messages before the rest, then newest by date and key; null only when
            // the ticket has no message. The reply address falls back to the sender and then to an
            // empty string, and that address with the whitelist decides IsFromTrustedAbsender.
            container.NewestMessage = TicketsystemDatabase.Query(connection, null, SelectNewestIncomingSql, r =>
            {
                var antwortAdresse = r.GetString("cAntwortAdresse");
                return new EditTicketDialogDataContainer.NeuesteEingehendeNachrichtDataContainer
                {
                    Key = new TicketItemKey(r.GetInt("kNachricht")),
                    AbsenderAntwortkanal = antwortAdresse,
                    EingebetteteBilderAnzeigen = r.GetBool("nEingebetteteBilderAnzeigen"),
                    IsFromTrustedAbsender = TicketService.IsTrustedSender(anhangWhitelistAggregate, antwortAdresse),
                };
            }, ("@kTicket", ticketKey.Identifier), ("@nRichtung", DirectionIncoming)).SingleOrDefault();

            // The key-only container is replaced by the full customer; if no customer row is
            // found, the key-only container stays.
            if (container.Kunde is not null)
            {
                container.Kunde = TicketsystemDatabase.Query(connection, null, SelectKundeSql, r => new EditTicketDialogDataContainer.KundeDataContainer
                {
                    Key = new KundeKey(r.GetInt("kKunde")),
                    Nummer = r.GetString("cKundenNr"),
                    Firstname = r.GetString("cVorname"),
                    Lastname = r.GetString("cName"),
                    Telephone = r.GetString("cTel"),
                    StandardRechnungsMailadresse = r.GetString("cMail"),
                    Company = new Company(r.GetString("cFirma"), r.GetString("cStrasse"), r.GetString("cOrt"), r.GetString("cPLZ")),
                }, ("@kKunde", container.Kunde.Key.Identifier)).SingleOrDefault() ?? container.Kunde;
            }

            // Same as for the customer: without a supplier row the key-only container stays.
            if (container.Lieferant is not null)
            {
                container.Lieferant = TicketsystemDatabase.Query(connection, null, SelectLieferantSql, r => new EditTicketDialogDataContainer.LieferantDataContainer
                {
                    Key = new LieferantKey(r.GetInt("kLieferant")),
                    Nummer = r.GetString("cLiefNr"),
                    Lastname = r.GetString("cKontakt"),
                    Telephone = r.GetString("cTelZentralle"),
                    Mailadress = r.GetString("cEMail"),
                    Company = new Company(r.GetString("cFirma"), r.GetString("cStrasse"), r.GetString("cOrt"), r.GetString("cPLZ")),
                }, ("@kLieferant", container.Lieferant.Key.Identifier)).SingleOrDefault() ?? container.Lieferant;
            }

            return container;
        }

        /// <summary>Stores a new ticket with its first message, groups and attachments; returns its key.</summary>
        public virtual TicketKey PersistCreateTicket(string eindeutigeId, string plainText, string htmlText, StatusKey statusKey, TicketPriority prioritaet,
            BenutzerKey bearbeiter, bool wiedervorlageAktiv, DateTime? wiedervorlageDatum, IChangeSet<LabelKey> gruppen, string titel,
            IChangeSet<EditTicketDialogNachrichtAnhang> anhaenge, LieferantKey lieferantKey, KundeKey kundeKey, BenutzerKey aktuellerBenutzer)
        {
            // One timestamp serves the ticket's creation and change dates and the message's
            // creation date, so they match exactly.
            var now = DateTime.Now;
            using var connection = TicketsystemDatabase.Open();
            // All inserts share this transaction; leaving by an exception disposes it uncommitted,
            // so no partial ticket remains.
            using var transaction = connection.BeginTransaction();
            // The reminder date is written only when wiedervorlageAktiv is set, otherwise null
            // even if a date was passed; a null title becomes an empty subject.
            var ticketKey = new TicketKey(Convert.ToInt32(TicketsystemDatabase.Scalar(connection, transaction, InsertTicketSql,
                ("@cTicketNummer", eindeutigeId), ("@cBetreff", titel ?? string.Empty), ("@kStatus", TicketsystemDatabase.KeyOrNull(statusKey)),
                ("@kBearbeiter", TicketsystemDatabase.KeyOrNull(bearbeiter)), ("@kKunde", TicketsystemDatabase.KeyOrNull(kundeKey)), ("@kLieferant", TicketsystemDatabase.KeyOrNull(lieferantKey)),
                ("@nPrioritaet", (int)prioritaet), ("@dJetzt", now), ("@kErsteller", TicketsystemDatabase.KeyOrNull(aktuellerBenutzer)),
                ("@dErinnerung", wiedervorlageAktiv ? wiedervorlageDatum : null))));
            // The first message is stored as outgoing, its subject built by MessageSubject from
            // title and ticket number; its key is where the attachments go.
            var messageKey = new TicketItemKey(Convert.ToInt32(TicketsystemDatabase.Scalar(connection, transaction, InsertMessageSql,
                ("@kTicket", ticketKey.Identifier), ("@cBetreff", MessageSubject.GetValidMessageSubject(titel, eindeutigeId).ToString()),
                ("@cInhalt", plainText), ("@cInhaltHtml", htmlText), ("@nRichtung", DirectionOutgoing), ("@dJetzt", now))));
            WriteGruppen(connection, transaction, ticketKey, gruppen);
            WriteAttachments(connection, transaction, messageKey, anhaenge);
            // Commit after groups and attachments, so ticket, message and their rows appear
            // together.
            transaction.Commit();
            return ticketKey;
        }

        /// <summary>
        /// Stores the edited fields of a ticket; subject and text of its first message only when <paramref name="updateMessageData"/>
        /// is set; the group and attachment changes as their change sets list them.
        /// </summary>
        public virtual void PersistUpdateTicket(TicketKey ticketKey, TicketItemKey initialeNachrichtKey, bool updateMessageData, string plainText, string htmlText,
            StatusKey statusKey, TicketPriority prioritaet, BenutzerKey bearbeiter, bool wiedervorlageAktiv, DateTime? wiedervorlageDatum,
            IChangeSet<LabelKey> gruppen, string titel, IChangeSet<EditTicketDialogNachrichtAnhang> anhaenge, LieferantKey lieferantKey, KundeKey kundeKey,
            BenutzerKey aktuellerBenutzer)
        {
            using var connection = TicketsystemDatabase.Open();
            using var transaction = connection.BeginTransaction();
            // @cBetreff is null unless updateMessageData is set, so the stored subject stays; with
            // it set, a null title becomes an empty subject. Status, priority, assignee, reminder,
            // customer, supplier and change date are always written.
            TicketsystemDatabase.Execute(connection, transaction, UpdateTicketSql,
                ("@kTicket", ticketKey.Identifier), ("@kStatus", TicketsystemDatabase.KeyOrNull(statusKey)), ("@nPrioritaet", (int)prioritaet),
                ("@kBearbeiter", TicketsystemDatabase.KeyOrNull(bearbeiter)), ("@dErinnerung", wiedervorlageAktiv ? wiedervorlageDatum : null),
                ("@kKunde", TicketsystemDatabase.KeyOrNull(kundeKey)), ("@kLieferant", TicketsystemDatabase.KeyOrNull(lieferantKey)), ("@dJetzt", DateTime.Now),
                ("@cBetreff", updateMessageData ? titel ?? string.Empty : null));
            // The first message is rewritten only when asked and when it is a stored message; a
            // null or new key means there is none to update.
            if (updateMessageData && initialeNachrichtKey is not null && !initialeNachrichtKey.IsNew())
            {
                // The ticket number is read inside the transaction to build the message subject
                // from title and number, as PersistCreateTicket does.
                var ticketNumber = TicketsystemDatabase.Query(connection, transaction, "SELECT cTicketNummer FROM Ticketsystem.tTicket WHERE kTicket = @kTicket",
                    r => r.GetString("cTicketNummer"), ("@kTicket", ticketKey.Identifier)).SingleOrDefault();
                TicketsystemDatabase.Execute(connection, transaction, UpdateMessageSql,
                    ("@kNachricht", initialeNachrichtKey.Identifier), ("@kTicket", ticketKey.Identifier),
                    ("@cBetreff", MessageSubject.GetValidMessageSubject(titel, ticketNumber).ToString()), ("@cInhalt", plainText), ("@cInhaltHtml", htmlText));
            }

            // Group changes are applied whether or not the message data changed.
            WriteGruppen(connection, transaction, ticketKey, gruppen);
            // Attachments belong to the first message; without a stored one the attachment changes
            // are not written.
            if (initialeNachrichtKey is not null && !initialeNachrichtKey.IsNew())
            {
                WriteAttachments(connection, transaction, initialeNachrichtKey, anhaenge);
            }

            transaction.Commit();
        }

        /// <summary>
        /// Maps one SelectAttachmentsSql row; the same key number serves as attachment key and file
        /// key. A null file name becomes empty, so Name and Extension are empty too; for
        /// "Rechnung.pdf" Name is "Rechnung" and Extension ".pdf". IstFreigegeben is true only for
        /// the New and ShareAccepted statuses.
        /// </summary>
        private static EditTicketDialogDataContainer.ErsteNachrichtDataContainer.NachrichtAnhangDataContainer ReadAttachment(IDataRecord r)
        {
            var key = r.GetInt("kNachrichtAnhang");
            var fileName = r.GetString("cDateiname") ?? string.Empty;
            // A database null is not a byte array, so the as-cast yields null and the content
            // becomes empty, giving FileSize 0.
            var content = r["bInhalt"] as byte[] ?? Array.Empty<byte>();
            var status = (FreigabeStatus)r.GetInt("nFreigabeStatus");
            return new EditTicketDialogDataContainer.ErsteNachrichtDataContainer.NachrichtAnhangDataContainer
            {
                AttachmentKey = new NachrichtAnhangKey(key),
                FreigabeStatus = status,
                IstFreigegeben = status is FreigabeStatus.New or FreigabeStatus.ShareAccepted,
                File = new EditTicketDialogDataContainer.ErsteNachrichtDataContainer.NachrichtAnhangDataContainer.AnhangContentDataContainer
                {
                    Key = new DateiKey(key),
                    Name = Path.GetFileNameWithoutExtension(fileName),
                    Extension = Path.GetExtension(fileName),
                    Contents = content,
                    FileSize = content.Length,
                    Hash = FileService.GetHash(content),
                },
            };
        }

        /// <summary>
        /// A null change set, or null added or deleted items, writes nothing. Adds run before
        /// deletes, so a group listed in both ends up unlinked.
        /// </summary>
        private static void WriteGruppen(IDbConnection connection, IDbTransaction transaction, TicketKey ticketKey, IChangeSet<LabelKey> gruppen)
        {
            foreach (var gruppe in gruppen?.AddedItems ?? Enumerable.Empty<LabelKey>())
            {
                TicketsystemDatabase.Execute(connection, transaction, InsertGruppeSql, ("@kTicket", ticketKey.Identifier), ("@kGruppe", gruppe.Identifier));
            }

            foreach (var gruppe in gruppen?.DeletedItems ?? Enumerable.Empty<LabelKey>())
            {
                TicketsystemDatabase.Execute(connection, transaction, DeleteGruppeSql, ("@kTicket", ticketKey.Identifier), ("@kGruppe", gruppe.Identifier));
            }
        }

        /// <summary>
        /// Added files are stored with status New under the given message; deletes match both
        /// attachment key and message key. A null change set writes nothing.
        /// </summary>
        private static void WriteAttachments(IDbConnection connection, IDbTransaction transaction, TicketItemKey messageKey, IChangeSet<EditTicketDialogNachrichtAnhang> anhaenge)
        {
            foreach (var anhang in anhaenge?.AddedItems ?? Enumerable.Empty<EditTicketDialogNachrichtAnhang>())
            {
                TicketsystemDatabase.Execute(connection, transaction, InsertAttachmentSql, ("@kNachricht", messageKey.Identifier),
                    ("@cDateiname", anhang.FileName), ("@bInhalt", anhang.Contents), ("@nFreigabeStatus", (int)FreigabeStatus.New));
            }

            foreach (var anhang in anhaenge?.DeletedItems ?? Enumerable.Empty<EditTicketDialogNachrichtAnhang>())
            {
                TicketsystemDatabase.Execute(connection, transaction, DeleteAttachmentSql, ("@kNachrichtAnhang", anhang.Key.Identifier), ("@kNachricht", messageKey.Identifier));
            }
        }
    }
}
