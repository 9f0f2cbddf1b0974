/*
 * Reads and writes a user's saved search filters for the ticket system in dbo.tBenutzerSuchfilter.
 * Reading filters by user and by the ticket-system filter type and maps each row to a transfer
 * object, casting the stored ints back to their enums. Insert and update share one writer that
 * opens a single connection and runs the statement once per filter; delete does the same per key.
 * None of these calls opens a transaction, so each row is written as its own statement.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen;
using CYLATRO.Data.DataGateway.Contracts.Benutzer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Data.DataGateway.Gateways.Benutzer
{
    /// <summary>Saved search filters in dbo.tBenutzerSuchfilter (script Sql/TicketDialoge.sql).</summary>
    public sealed class BenutzerSuchfilterDataGateway : IBenutzerSuchfilterDataGateway
    {
        /// <summary>
        /// Ordering by the key returns filters in the order they were created, assuming keys grow
        /// with each insert.
        /// </summary>
        internal const string SelectSql = @"SELECT kBenutzerSuchfilter, kBenutzer, nModus, nTyp, cBezeichnung, cFilter FROM dbo.tBenutzerSuchfilter
WHERE kBenutzer = @kBenutzer AND nTyp = @nTyp ORDER BY kBenutzerSuchfilter";

        internal const string InsertSql = @"INSERT INTO dbo.tBenutzerSuchfilter (kBenutzer, nModus, nTyp, cBezeichnung, cFilter)
VALUES (@kBenutzer, @nModus, @nTyp, @cBezeichnung, @cFilter)";

        /// <summary>
        /// Matching on both the filter key and the user means a filter whose key belongs to another
        /// user is left unchanged.
        /// </summary>
        internal const string UpdateSql = @"UPDATE dbo.tBenutzerSuchfilter SET nModus = @nModus, nTyp = @nTyp, cBezeichnung = @cBezeichnung, cFilter = @cFilter
WHERE kBenutzerSuchfilter = @kBenutzerSuchfilter AND kBenutzer = @kBenutzer";

        /// <summary>
        /// Deletes by key alone, without checking which user owns the filter.
        /// </summary>
        internal const string DeleteSql = "DELETE FROM dbo.tBenutzerSuchfilter WHERE kBenutzerSuchfilter = @kBenutzerSuchfilter";

        /// <summary>
        /// Filters of any other type for the same user are never returned because nTyp is fixed to
        /// the ticket-system value.
        /// </summary>
        public IEnumerable<BenutzerSucheFilterDto> GetBenutzerFilterTicketsystem(BenutzerKey benutzerKey) =>
            TicketsystemDatabase.Query(SelectSql, r => new BenutzerSucheFilterDto
            {
                BenutzerSuchfilterKey = new BenutzerSuchfilterKey(r.GetInt("kBenutzerSuchfilter")),
                BenutzerKey = new BenutzerKey(r.GetInt("kBenutzer")),
                Modus = (SuchfilterModus)r.GetInt("nModus"),
                SuchfilterTyp = (SuchfilterTyp)r.GetInt("nTyp"),
                FilterBezeichnung = r.GetString("cBezeichnung"),
                FilterValue = r.GetString("cFilter"),
            }, ("@kBenutzer", benutzerKey.Identifier), ("@nTyp", (int)SuchfilterTyp.Ticketsystem));

        public void InsertBenutzerFilter(IEnumerable<BenutzerSucheFilterDto> filters) => Write(InsertSql, filters);

        public void UpdateBenutzerFilter(IEnumerable<BenutzerSucheFilterDto> filters) => Write(UpdateSql, filters);

        public void DeleteBenutzerFilter(IEnumerable<BenutzerSuchfilterKey> filterKeys)
        {
            using var connection = TicketsystemDatabase.Open();
            foreach (var key in filterKeys)
            {
                TicketsystemDatabase.Execute(connection, null, DeleteSql, ("@kBenutzerSuchfilter", key.Identifier));
            }
        }

        private static void Write(string sql, IEnumerable<BenutzerSucheFilterDto> filters)
        {
            using var connection = TicketsystemDatabase.Open();
            foreach (var filter in filters)
            {
                TicketsystemDatabase.Execute(connection, null, sql,
                    ("@kBenutzerSuchfilter", filter.BenutzerSuchfilterKey?.Identifier ?? 0),
                    ("@kBenutzer", filter.BenutzerKey.Identifier),
                    ("@nModus", (int)filter.Modus),
                    ("@nTyp", (int)filter.SuchfilterTyp),
                    ("@cBezeichnung", filter.FilterBezeichnung),
                    ("@cFilter", filter.FilterValue));
            }
        }
    }
}
