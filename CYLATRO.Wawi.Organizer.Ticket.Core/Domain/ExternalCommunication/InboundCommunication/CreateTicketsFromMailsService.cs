/*
 * Turns each fetched, not yet stored mail into either a new ticket or a new incoming message of
 * the ticket whose number its subject names. Each mail gets its own connection and transaction, so
 * one failing mail is rolled back alone while the others still commit. Inside the transaction the
 * ticket (with its groups) or the reply status update, the message with its addresses and
 * attachments, the uid row and the completeness flag are written in that order. Failed mails are
 * collected with their exception, split by whether a ticket already existed, and returned together
 * with the created and updated ticket keys.
 */
using System.Data;
using CYLATRO.Data.Contracts.Gateways.NummernkreiseVerwaltung;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Kontakterkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication
{
    /// <summary>
    /// Stores each new mail in one transaction: as a message of the ticket whose number ("[#number]") its subject
    /// names, else as a new ticket (number from the ticket number range, the mailbox's status for new messages and its
    /// groups); the mail's uid is stored with it.
    /// </summary>
    public sealed class CreateTicketsFromMailsService : ICreateTicketsFromMailsService
    {
        /// <summary>
        /// Value written to nRichtung for every message stored here.
        /// </summary>
        internal const int DirectionIncoming = 0;
        private readonly INummernkreiseGateway _nummernkreiseGateway;

        public CreateTicketsFromMailsService(INummernkreiseGateway nummernkreiseGateway)
        {
            _nummernkreiseGateway = nummernkreiseGateway;
        }

        /// <summary>
        /// The result lists follow the order of the mails that were taken; a mail counts as updated
        /// when its subject named an existing ticket, else as created.
        /// </summary>
        public CreatedAndUpdatedTickets CreateTicketsAndMessagesFromMails(IList<Email> emails, EmailEingangskanalModel model, User currentUser,
            HashSet<EmailUid> uidsOfNotCreatedTickets)
        {
            var created = new List<TicketKey>();
            var updated = new List<TicketKey>();
            var notPersistedTickets = new HashSet<NotPersistedTicket>();
            var notPersistedMessages = new HashSet<NotPersistedMessage>();

            // A mail whose uid is not in the set is skipped without any database access.
            foreach (var email in emails.Where(mail => uidsOfNotCreatedTickets.Contains(mail.Uid)))
            {
                // Declared inside the loop, so each mail's connection and transaction are disposed
                // before the next mail starts.
                using var connection = TicketsystemDatabase.Open();
                // The ticket lookup runs outside the transaction; a subject without a number
                // yields null here and leads to a new ticket.
                var existingTicket = FindTicket(connection, MessageSubject.FindTicketNumber(email.Subject));
                // A number is drawn only for a new ticket; the gateway is not given this
                // connection or transaction.
                var ticketNumber = existingTicket is null ? _nummernkreiseGateway.GetNextTicketNumber(null, false) : null;
                // Everything below for this mail commits together or not at all.
                using var transaction = connection.BeginTransaction();
                try
                {
                    // An existing ticket is reused as is; no new ticket row is written for a
                    // reply.
                    var ticketKey = existingTicket ?? CreateTicket(connection, transaction, email, model, ticketNumber);
                    var messageKey = InsertMessage(connection, transaction, ticketKey, email, model);
                    // Only replies change the ticket status, and only when the mailbox has a
                    // persisted status set for new answers; otherwise the ticket keeps its status
                    // and its change date.
                    if (existingTicket != null && model.StatusNeueAntwort != null && !model.StatusNeueAntwort.IsNew())
                    {
                        TicketsystemDatabase.Execute(connection, transaction,
                            "UPDATE Ticketsystem.tTicket SET kStatus = @kStatus, dGeaendert = @dGeaendert WHERE kTicket = @kTicket",
                            ("@kStatus", model.StatusNeueAntwort.Identifier), ("@dGeaendert", DateTime.Now), ("@kTicket", ticketKey.Identifier));
                    }

                    // The uid row links mailbox, uid text and message, and is written in the same
                    // transaction, so either both the message and its uid are stored or neither
                    // is.
                    TicketsystemDatabase.Execute(connection, transaction,
                        "INSERT INTO Ticketsystem.tEmailUid (kEmailEingangskanal, cUid, kNachricht) VALUES (@kEmailEingangskanal, @cUid, @kNachricht)",
                        ("@kEmailEingangskanal", model.Key.Identifier), ("@cUid", email.Uid.Value), ("@kNachricht", messageKey));
                    // Set as the last write, after addresses and attachments exist, so the message
                    // is flagged complete only once all its rows are in.
                    TicketsystemDatabase.Execute(connection, transaction,
                        "UPDATE Ticketsystem.tNachricht SET nVollstaendig = 1 WHERE kNachricht = @kNachricht", ("@kNachricht", messageKey));
                    // Only after a successful commit is the ticket key reported.
                    transaction.Commit();
                    (existingTicket != null ? updated : created).Add(ticketKey);
                }
                catch (Exception ex)
                {
                    // Only exceptions thrown inside the try are caught here; a failure in the
                    // ticket lookup or number request above propagates and ends the whole loop.
                    transaction.Rollback();
                    // The split follows the lookup: a mail that named an existing ticket is
                    // reported as a lost message, any other as a lost ticket.
                    if (existingTicket != null)
                    {
                        notPersistedMessages.Add(new NotPersistedMessage(email.Uid, ex, email));
                    }
                    else
                    {
                        notPersistedTickets.Add(new NotPersistedTicket(email.Uid, ex, email));
                    }
                }
            }

            // Both failure sets are handed over even when empty.
            return CreatedAndUpdatedTickets.CreateForTicketCreationResult(created, updated, notPersistedTickets, notPersistedMessages);
        }

        /// <summary>
        /// Returns null for a null or empty number; with several tickets of the same number the
        /// lowest key wins.
        /// </summary>
        private static TicketKey FindTicket(IDbConnection connection, string ticketNumber)
        {
            if (string.IsNullOrEmpty(ticketNumber))
            {
                return null;
            }

            // Runs with a null transaction, as it is called before the mail's transaction starts.
            var key = TicketsystemDatabase.Query(connection, null,
                "SELECT TOP 1 kTicket FROM Ticketsystem.tTicket WHERE cTicketNummer = @cTicketNummer ORDER BY kTicket",
                r => r.GetInt("kTicket"), ("@cTicketNummer", ticketNumber)).FirstOrDefault();
            // No row gives the int default 0, so 0 is mapped to null; for example an unknown
            // number "123" yields null and a new ticket.
            return key > 0 ? new TicketKey(key) : null;
        }

        /// <summary>
        /// Inserts the ticket and reads back its identity in one batch; created and changed date
        /// are both the mail's receive date.
        /// </summary>
        private static TicketKey CreateTicket(IDbConnection connection, IDbTransaction transaction, Email email, EmailEingangskanalModel model, string ticketNumber)
        {
            // The subject is cut to the message subject length; the status is left NULL unless the
            // mailbox has a persisted status for new messages.
            var key = Convert.ToInt32(TicketsystemDatabase.Scalar(connection, transaction, @"INSERT INTO Ticketsystem.tTicket (cTicketNummer, cBetreff, kStatus, dErstellt, dGeaendert)
VALUES (@cTicketNummer, @cBetreff, @kStatus, @dErstellt, @dErstellt);
SELECT CAST(SCOPE_IDENTITY() AS INT);",
                ("@cTicketNummer", ticketNumber),
                ("@cBetreff", Truncate(email.Subject, MessageSubject.MaxLength)),
                ("@kStatus", model.StatusNeueNachricht is { } status && !status.IsNew() ? status.Identifier : null),
                ("@dErstellt", email.ReceiveDate)));
            // Groups whose key is still new (not persisted) are skipped; each remaining group gets
            // one link row.
            foreach (var gruppe in model.GruppeKeys.Where(g => !g.IsNew()))
            {
                TicketsystemDatabase.Execute(connection, transaction, "INSERT INTO Ticketsystem.tTicketGruppe (kTicket, kGruppe) VALUES (@kTicket, @kGruppe)",
                    ("@kTicket", key), ("@kGruppe", gruppe.Identifier));
            }

            return new TicketKey(key);
        }

        /// <summary>
        /// Inserts the incoming message and returns its identity; the reply-to address, the
        /// incoming mailbox and, when the mailbox has one, its outgoing mailbox are stored with it.
        /// </summary>
        private static int InsertMessage(IDbConnection connection, IDbTransaction transaction, TicketKey ticketKey, Email email, EmailEingangskanalModel model)
        {
            var messageKey = Convert.ToInt32(TicketsystemDatabase.Scalar(connection, transaction, @"INSERT INTO Ticketsystem.tNachricht
    (kTicket, cBetreff, cInhalt, cInhaltHtml, nRichtung, dErstellt, cAbsender, cAntwortAdresse, kEmailEingangskanal, kEmailAusgangskanal)
VALUES (@kTicket, @cBetreff, @cInhalt, @cInhaltHtml, @nRichtung, @dErstellt, @cAbsender, @cAntwortAdresse, @kEmailEingangskanal, @kEmailAusgangskanal);
SELECT CAST(SCOPE_IDENTITY() AS INT);",
                ("@kTicket", ticketKey.Identifier), ("@cBetreff", Truncate(email.Subject, MessageSubject.MaxLength)), ("@cInhalt", email.Message),
                ("@cInhaltHtml", email.HtmlMessage), ("@nRichtung", DirectionIncoming), ("@dErstellt", email.ReceiveDate), ("@cAbsender", email.From),
                ("@cAntwortAdresse", email.ResponseAddress), ("@kEmailEingangskanal", model.Key.Identifier),
                ("@kEmailAusgangskanal", model.EmailAusgangskanal?.Key.Identifier)));

            // Sender first, then To, Cc and Reply-To, each tagged with its role; null or empty
            // addresses are dropped, e.g. From "a", To ["b",""], no Cc yields (a, Absender) and
            // (b, Empfaenger).
            var addresses = new[] { (email.From, NachrichtTyp.Absender) }
                .Concat(email.To.Select(a => (a, NachrichtTyp.Empfaenger)))
                .Concat(email.Cc.Select(a => (a, NachrichtTyp.Kopie)))
                .Concat(email.ReplyTo.Select(a => (a, NachrichtTyp.AntwortAn)))
                .Where(a => !string.IsNullOrEmpty(a.Item1));
            foreach (var (address, typ) in addresses)
            {
                TicketsystemDatabase.Execute(connection, transaction,
                    "INSERT INTO Ticketsystem.tNachrichtAdresse (kNachricht, cEmail, nTyp) VALUES (@kNachricht, @cEmail, @nTyp)",
                    ("@kNachricht", messageKey), ("@cEmail", address), ("@nTyp", (int)typ));
            }

            // Every attachment becomes one row with its bytes, content id and inline flag.
            foreach (var attachment in email.Attachments)
            {
                TicketsystemDatabase.Execute(connection, transaction,
                    @"INSERT INTO Ticketsystem.tNachrichtAnhang (kNachricht, cDateiname, bInhalt, cContentId, nInline)
VALUES (@kNachricht, @cDateiname, @bInhalt, @cContentId, @nInline)",
                    ("@kNachricht", messageKey), ("@cDateiname", attachment.FileName), ("@bInhalt", attachment.Content),
                    ("@cContentId", attachment.ContentId), ("@nInline", attachment.IsInline));
            }

            return messageKey;
        }

        /// <summary>
        /// Leaves null and short text unchanged; e.g. "abcdefg" with length 5 becomes "abcde".
        /// </summary>
        private static string Truncate(string text, int length) => text == null || text.Length <= length ? text : text.Substring(0, length);
    }
}
