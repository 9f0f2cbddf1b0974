/*
 * Deletes a set of tickets and the rows of the ticket tables that depend on them, in one SQL
 * batch. An empty set finishes at once without touching the database. Otherwise the batch runs on
 * a worker thread with the keys passed as one comma-separated id list.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.ApplicationServices;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticketlist
{
    /// <summary>Deletes tickets and everything that belongs to them in one batch that runs as one transaction.</summary>
    public sealed class DeleteTicketsService : IDeleteTicketsService
    {
        /// <summary>
        /// With XACT_ABORT ON, an error in any statement rolls back the whole transaction. The
        /// table variable keeps DISTINCT ids, because its primary key would reject a repeated id.
        /// Child rows go before their parents: message uids, addresses, attachments and record
        /// links before messages, draft attachments before drafts, then notes, calls, group links
        /// and read markers, and the ticket rows last.
        /// </summary>
        internal const string DeleteSql = @"SET XACT_ABORT ON;
BEGIN TRANSACTION;
DECLARE @t TABLE (kTicket INT PRIMARY KEY);
INSERT INTO @t SELECT DISTINCT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ',');
DELETE FROM Ticketsystem.tEmailUid WHERE kNachricht IN (SELECT kNachricht FROM Ticketsystem.tNachricht WHERE kTicket IN (SELECT kTicket FROM @t));
DELETE FROM Ticketsystem.tNachrichtAdresse WHERE kNachricht IN (SELECT kNachricht FROM Ticketsystem.tNachricht WHERE kTicket IN (SELECT kTicket FROM @t));
DELETE FROM Ticketsystem.tNachrichtAnhang WHERE kNachricht IN (SELECT kNachricht FROM Ticketsystem.tNachricht WHERE kTicket IN (SELECT kTicket FROM @t));
DELETE FROM Ticketsystem.tNachrichtVorgang WHERE kNachricht IN (SELECT kNachricht FROM Ticketsystem.tNachricht WHERE kTicket IN (SELECT kTicket FROM @t));
DELETE FROM Ticketsystem.tNachricht WHERE kTicket IN (SELECT kTicket FROM @t);
DELETE FROM Ticketsystem.tNotiz WHERE kTicket IN (SELECT kTicket FROM @t);
DELETE FROM Ticketsystem.tTelefonat WHERE kTicket IN (SELECT kTicket FROM @t);
DELETE FROM Ticketsystem.tEntwurfAnhang WHERE kEntwurf IN (SELECT kEntwurf FROM Ticketsystem.tEntwurf WHERE kTicket IN (SELECT kTicket FROM @t));
DELETE FROM Ticketsystem.tEntwurf WHERE kTicket IN (SELECT kTicket FROM @t);
DELETE FROM Ticketsystem.tTicketGruppe WHERE kTicket IN (SELECT kTicket FROM @t);
DELETE FROM Ticketsystem.tGelesen WHERE kTicket IN (SELECT kTicket FROM @t);
DELETE FROM Ticketsystem.tTicket WHERE kTicket IN (SELECT kTicket FROM @t);
COMMIT TRANSACTION;";

        /// <summary>
        /// The token is passed to Task.Run, so it can only stop the work before it starts; a batch
        /// that is already running is not cancelled.
        /// </summary>
        public Task DeleteTicketsAsync(ISet<TicketKey> tickets, CancellationToken cancellationToken) =>
            tickets.Count == 0
                ? Task.CompletedTask
                : Task.Run(() => TicketsystemDatabase.Execute(DeleteSql, ("@kTickets", TicketsystemDatabase.IdList(tickets.Select(x => x.Identifier)))),
                    cancellationToken);
    }
}
