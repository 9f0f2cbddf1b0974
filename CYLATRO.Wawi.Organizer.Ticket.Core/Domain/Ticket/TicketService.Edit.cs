/*
 * Saves edited tickets. For each ticket, every message that has no stored key yet is inserted,
 * together with its recipient and copy addresses, and then the ticket's status and change time are
 * updated. All statements share one connection and one transaction, and Commit is called only
 * after every ticket has been handled, so an exception part-way leaves nothing committed by this
 * method. Each new message's identity returned by the insert becomes the kNachricht of its address
 * rows, so a message's addresses are always written right after it. The GetTickets overload here
 * only turns its keys into a set and passes no attachment whitelist.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Kontakterkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    public partial class TicketService : ITicketService
    {
        /// <summary>
        /// The message is stored already complete (nVollstaendig = 1), because message and
        /// addresses are written in the same transaction. SCOPE_IDENTITY is cast to INT so Scalar
        /// returns the new kNachricht.
        /// </summary>
        internal const string InsertEditedMessageSql = @"INSERT INTO Ticketsystem.tNachricht (kTicket, cBetreff, cInhalt, cInhaltHtml, nRichtung, dErstellt,
    kEmailEingangskanal, kEmailAusgangskanal, nVollstaendig, kBenutzer)
VALUES (@kTicket, @cBetreff, @cInhalt, @cInhaltHtml, @nRichtung, @dErstellt, @kEmailEingangskanal, @kEmailAusgangskanal, 1, @kBenutzer);
SELECT CAST(SCOPE_IDENTITY() AS INT);";

        /// <summary>
        /// One row per address; nTyp holds the NachrichtTyp value that separates recipient from
        /// copy.
        /// </summary>
        internal const string InsertEditedMessageAddressSql = "INSERT INTO Ticketsystem.tNachrichtAdresse (kNachricht, cEmail, nTyp) VALUES (@kNachricht, @cEmail, @nTyp)";

        internal const string UpdateEditedTicketSql = "UPDATE Ticketsystem.tTicket SET kStatus = ISNULL(@kStatus, kStatus), dGeaendert = @dJetzt WHERE kTicket = @kTicket";

        /// <summary>
        /// ToHashSet drops duplicate keys before the load.
        /// </summary>
        public virtual ISet<TicketAggregate> GetTickets(IEnumerable<TicketKey> ticketKeys, BenutzerKey benutzer) =>
            GetTickets(ticketKeys.ToHashSet(), benutzer, null);

        /// <summary>
        /// Saves the tickets in one transaction: the messages added since they were loaded (those without a stored key) and their
        /// status. A message without a writer is written by <paramref name="benutzer"/>.
        /// </summary>
        public virtual void EditTickets(IEnumerable<TicketAggregate> tickets, BenutzerKey benutzer)
        {
            // Taken once, so every ticket of the batch gets the same dGeaendert.
            var now = DateTime.Now;
            using var connection = TicketsystemDatabase.Open();
            using var transaction = connection.BeginTransaction();
            foreach (var ticket in tickets)
            {
                // Messages with a stored key are skipped, so calling this again after a save
                // inserts nothing twice unless keys stay new.
                foreach (var message in ticket.Messages.Where(m => m.Key is null || m.Key.IsNew()))
                {
                    // When a message has no Creator, the calling user is stored as kBenutzer; a
                    // null subject or channel key is passed as a null parameter.
                    var key = Convert.ToInt32(TicketsystemDatabase.Scalar(connection, transaction, InsertEditedMessageSql,
                        ("@kTicket", ticket.Key.Identifier), ("@cBetreff", message.Subject?.ToString()), ("@cInhalt", message.PlainTextContent),
                        ("@cInhaltHtml", message.HtmlContent), ("@nRichtung", (int)message.Direction), ("@dErstellt", message.CreationDate),
                        ("@kEmailEingangskanal", message.EmailEingangskanalKey?.Identifier), ("@kEmailAusgangskanal", message.EmailAusgangskanalKey?.Identifier),
                        ("@kBenutzer", (message.Creator?.Key ?? benutzer)?.Identifier)));
                    // Recipients are tagged Empfaenger and copies Kopie. Null channels or blank
                    // addresses are dropped, so two recipients (one blank) plus one copy give two
                    // address rows.
                    var addresses = message.Empfaenger.Select(c => (c, NachrichtTyp.Empfaenger)).Concat(message.Cc.Select(c => (c, NachrichtTyp.Kopie)))
                        .Where(a => !string.IsNullOrWhiteSpace(a.c?.ResponseAddress));
                    foreach (var (channel, typ) in addresses)
                    {
                        TicketsystemDatabase.Execute(connection, transaction, InsertEditedMessageAddressSql,
                            ("@kNachricht", key), ("@cEmail", channel.ResponseAddress), ("@nTyp", (int)typ));
                    }
                }

                // Runs for every ticket, even one without new messages, so its change time still
                // moves.
                TicketsystemDatabase.Execute(connection, transaction, UpdateEditedTicketSql, ("@kTicket", ticket.Key.Identifier),
                    ("@kStatus", ticket.Status?.StatusKey?.Identifier), ("@dJetzt", now));
            }

            transaction.Commit();
        }
    }
}
