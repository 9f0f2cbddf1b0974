/*
 * Stores sent answers as outgoing messages of their tickets in one transaction over one
 * connection. Per answer it inserts the message row, then its sender, recipient and copy
 * addresses, then its files, then updates the ticket and marks it read for the given user. The
 * message keys are returned in the order of the input. An exception before the commit leaves the
 * whole batch uncommitted, so no answer of the call is stored.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Kontakterkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication
{
    /// <summary>Writes sent answers to Ticketsystem.tNachricht with their addresses and files.</summary>
    public sealed class AddMessageService : IAddMessageService
    {
        /// <summary>
        /// Outgoing messages are written as complete with embedded images shown, and with their
        /// author's user key.
        /// </summary>
        internal const string InsertMessageSql = @"INSERT INTO Ticketsystem.tNachricht (kTicket, cBetreff, cInhalt, cInhaltHtml, nRichtung, dErstellt, cAbsender,
    kEmailEingangskanal, kEmailAusgangskanal, nVollstaendig, nEingebetteteBilderAnzeigen, kBenutzer)
VALUES (@kTicket, @cBetreff, @cInhalt, @cInhaltHtml, @nRichtung, @dErstellt, @cAbsender, @kEmailEingangskanal, @kEmailAusgangskanal, 1, 1, @kBenutzer);
SELECT CAST(SCOPE_IDENTITY() AS INT);";

        internal const string InsertAddressSql = "INSERT INTO Ticketsystem.tNachrichtAdresse (kNachricht, cEmail, nTyp) VALUES (@kNachricht, @cEmail, @nTyp)";

        /// <summary>
        /// Files are stored as not inline with a release status passed by the caller.
        /// </summary>
        internal const string InsertAttachmentSql = @"INSERT INTO Ticketsystem.tNachrichtAnhang (kNachricht, cDateiname, bInhalt, nInline, nFreigabeStatus)
VALUES (@kNachricht, @cDateiname, @bInhalt, 0, @nFreigabeStatus)";

        /// <summary>
        /// ISNULL keeps the current status when no status is passed; the read mark is inserted only
        /// when missing, so repeated answers by the same user add no duplicate rows.
        /// </summary>
        internal const string UpdateTicketSql = @"UPDATE Ticketsystem.tTicket SET kBearbeiter = @kBenutzer, kStatus = ISNULL(@kStatus, kStatus), dGeaendert = @dJetzt
WHERE kTicket = @kTicket;
IF NOT EXISTS (SELECT 1 FROM Ticketsystem.tGelesen WHERE kTicket = @kTicket AND kBenutzer = @kBenutzer)
INSERT INTO Ticketsystem.tGelesen (kTicket, kBenutzer) VALUES (@kTicket, @kBenutzer);";

        /// <summary>
        /// Returns an empty list at once for no messages, without opening a connection.
        /// </summary>
        public IReadOnlyList<TicketItemKey> AddMessages(IReadOnlyList<TicketResponseData> messages, StatusKey statusAfterwards, BenutzerKey benutzer)
        {
            var keys = new List<TicketItemKey>();
            if (messages.Count == 0)
            {
                return keys;
            }

            // One timestamp serves every message and ticket update of the call.
            var now = DateTime.Now;
            using var connection = TicketsystemDatabase.Open();
            using var transaction = connection.BeginTransaction();
            foreach (var message in messages)
            {
                // The author is the answer's creator when set, otherwise the passed user.
                var key = Convert.ToInt32(TicketsystemDatabase.Scalar(connection, transaction, InsertMessageSql,
                    ("@kTicket", message.TicketKey.Identifier), ("@cBetreff", message.Subject?.ToString()), ("@cInhalt", message.PlainTextContent),
                    ("@cInhaltHtml", message.HtmlContent), ("@nRichtung", TicketService.RichtungAusgehend), ("@dErstellt", now),
                    ("@cAbsender", message.AbsenderMailadresse), ("@kEmailEingangskanal", message.MatchingImapEingangskanalKey?.Identifier),
                    ("@kEmailAusgangskanal", message.AusgangskanalKey?.Identifier), ("@kBenutzer", (message.Creator?.Key ?? benutzer)?.Identifier)));
                // Sender, then each response channel as recipient and each copy channel as copy;
                // null channels give a null address, which the blank filter drops along with empty
                // ones.
                var addresses = new[] { (message.AbsenderMailadresse, NachrichtTyp.Absender) }
                    .Concat(message.ResponseChannels.Select(c => (c?.ResponseAddress, NachrichtTyp.Empfaenger)))
                    .Concat(message.CcChannels.Select(c => (c?.ResponseAddress, NachrichtTyp.Kopie)))
                    .Where(a => !string.IsNullOrWhiteSpace(a.Item1));
                foreach (var (address, typ) in addresses)
                {
                    TicketsystemDatabase.Execute(connection, transaction, InsertAddressSql, ("@kNachricht", key), ("@cEmail", address), ("@nTyp", (int)typ));
                }

                foreach (var file in message.Attachments)
                {
                    // In-memory contents win; otherwise the file is read from its path, and a read
                    // error fails the whole batch.
                    TicketsystemDatabase.Execute(connection, transaction, InsertAttachmentSql, ("@kNachricht", key), ("@cDateiname", file.GetFileName()),
                        ("@bInhalt", file.Contents ?? System.IO.File.ReadAllBytes(file.Path)), ("@nFreigabeStatus", (int)FreigabeStatus.New));
                }

                // The assignee becomes the passed user even when the answer names another creator.
                TicketsystemDatabase.Execute(connection, transaction, UpdateTicketSql, ("@kTicket", message.TicketKey.Identifier),
                    ("@kBenutzer", benutzer.Identifier), ("@kStatus", statusAfterwards?.Identifier), ("@dJetzt", now));
                keys.Add(new TicketItemKey(key));
            }

            // Committed only after every answer is written.
            transaction.Commit();
            return keys;
        }
    }
}
