/*
 * Moves tickets into and out of the paper bin by setting or clearing dPapierkorb. Both moves share
 * one helper that skips empty sets and appends the id list to the statement's other parameters.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.ApplicationServices;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticketlist
{
    /// <summary>The paper bin is Ticketsystem.tTicket.dPapierkorb: the time a ticket was moved there, NULL outside it.</summary>
    public sealed class TicketPaperbinService : ITicketPaperbinService
    {
        /// <summary>
        /// The IS NULL filter keeps the time of the first move; moving a ticket that is already in
        /// the bin leaves its time unchanged.
        /// </summary>
        internal const string MoveToPaperbinSql = @"UPDATE Ticketsystem.tTicket SET dPapierkorb = @dPapierkorb
WHERE dPapierkorb IS NULL AND kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ','))";

        /// <summary>
        /// No filter on the current state; a ticket outside the bin just keeps NULL.
        /// </summary>
        internal const string MoveOutOfPaperbinSql = @"UPDATE Ticketsystem.tTicket SET dPapierkorb = NULL
WHERE kTicket IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kTickets, ','))";

        public Task MoveTicketsToPaperbinAsync(ISet<TicketKey> tickets) =>
            Task.Run(() => Execute(MoveToPaperbinSql, tickets, ("@dPapierkorb", DateTime.Now)));

        public Task MoveTicketsOutOfPaperbinAsync(ISet<TicketKey> tickets) =>
            Task.Run(() => Execute(MoveOutOfPaperbinSql, tickets));

        private static void Execute(string sql, ISet<TicketKey> tickets, params (string Name, object Value)[] parameters)
        {
            if (tickets.Count == 0)
            {
                return;
            }

            // The id list is appended after the caller's parameters, so @dPapierkorb and @kTickets
            // both reach the statement.
            TicketsystemDatabase.Execute(sql, parameters.Append(("@kTickets", TicketsystemDatabase.IdList(tickets.Select(x => x.Identifier)))).ToArray());
        }
    }
}
