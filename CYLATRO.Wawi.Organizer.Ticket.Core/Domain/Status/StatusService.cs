/*
 * Reads the ticket statuses and writes back an edited StatusListAggregate. GetAll orders rows by
 * nSortierung, with kStatus breaking ties; GetFirst and StatusExists each run that full query
 * again. Save removes the deleted statuses, then numbers the remaining list from 1 upward and
 * inserts or updates each row, all in one transaction.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status
{
    /// <summary>The ticket statuses stored in Ticketsystem.tStatus, in their order.</summary>
    public static class StatusService
    {
        internal const string SelectAll = "SELECT kStatus, cName FROM Ticketsystem.tStatus ORDER BY nSortierung, kStatus";

        public static IList<StatusModel> GetAll() =>
            TicketsystemDatabase.Query(SelectAll, r => new StatusModel(new StatusKey(r.GetInt("kStatus")), r.GetString("cName")));

        /// <summary>The first status, which new tickets get.</summary>
        public static StatusModel GetFirst() => GetAll().FirstOrDefault();

        /// <summary>
        /// A null key gives false without a query.
        /// </summary>
        public static bool StatusExists(StatusKey statusKey) => statusKey is not null && GetAll().Any(s => s.Key == statusKey);

        /// <summary>Writes the edited list in one transaction: deletions, renames, new statuses, order as listed.</summary>
        public static void Save(StatusListAggregate statusListAggregate)
        {
            using var connection = TicketsystemDatabase.Open();
            using var transaction = connection.BeginTransaction();
            foreach (var deleted in statusListAggregate.DeletedStatuses)
            {
                TicketsystemDatabase.Execute(connection, transaction, "DELETE FROM Ticketsystem.tStatus WHERE kStatus = @kStatus", ("@kStatus", deleted.StatusKey.Identifier));
            }

            var sort = 0;
            foreach (var status in statusListAggregate.Statuses)
            {
                // The counter is incremented before use, so the first status gets 1. For a list of
                // A (new) and B (key 5), A is inserted with 1 and B updated with 2.
                sort++;
                if (status.StatusKey.IsNew())
                {
                    // The new identity is not read back. The aggregate's key stays new until
                    // Initialize reloads the statuses.
                    TicketsystemDatabase.Execute(connection, transaction, "INSERT INTO Ticketsystem.tStatus (cName, nSortierung) VALUES (@cName, @nSortierung)",
                        ("@cName", status.Name.Trim()), ("@nSortierung", sort));
                }
                else
                {
                    TicketsystemDatabase.Execute(connection, transaction, "UPDATE Ticketsystem.tStatus SET cName = @cName, nSortierung = @nSortierung WHERE kStatus = @kStatus",
                        ("@cName", status.Name.Trim()), ("@nSortierung", sort), ("@kStatus", status.StatusKey.Identifier));
                }
            }

            transaction.Commit();
        }
    }
}
