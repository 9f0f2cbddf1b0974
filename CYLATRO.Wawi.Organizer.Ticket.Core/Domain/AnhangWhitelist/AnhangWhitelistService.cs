/*
 * Loads the attachment whitelist from the database and writes it back. Loading reads both lists
 * and the two switches on a background task and returns them as components for the aggregate's
 * Initialize. Saving replaces whole tables, deleting all rows and inserting the current entries,
 * inside one transaction together with the switches and the user who saved. SaveWhitelistSettings
 * stores everything, while SaveVertrauenswuerdigeAbsender stores only the senders and the user who
 * saved.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist
{
    public interface IAnhangWhitelistService
    {
        Task<(ErlaubteDateitypenAggregate ErlaubteDateitypen, VertrauenswuerdigeAbsenderAggregate VertrauenswuerdigeAbsender)> GetWhitelistComponentsAsync();

        IVertrauenswuerdigerAbsender CreateNewVertrauenswuerdigenAbsender();

        void SaveWhitelistSettings(BenutzerKey benutzer, IAnhangWhitelistAggregate aggregate);

        void SaveVertrauenswuerdigeAbsender(BenutzerKey benutzer, IAnhangWhitelistAggregate aggregate);
    }

    /// <summary>
    /// Reads and stores the attachment whitelist: Ticketsystem.tErlaubterDateityp, tVertrauenswuerdigerAbsender and the
    /// two switches in tEinstellung (with the user who changed them last).
    /// </summary>
    public sealed class AnhangWhitelistService : IAnhangWhitelistService
    {
        internal const string DateitypenAktivSetting = "Anhang.ErlaubteDateitypenAktiv";
        internal const string AbsenderAktivSetting = "Anhang.VertrauenswuerdigeAbsenderAktiv";
        internal const string GeaendertVonSetting = "Anhang.GeaendertVon";

        public Task<(ErlaubteDateitypenAggregate ErlaubteDateitypen, VertrauenswuerdigeAbsenderAggregate VertrauenswuerdigeAbsender)> GetWhitelistComponentsAsync() =>
            Task.Run(() =>
            {
                var dateitypen = TicketsystemDatabase.Query("SELECT cDateityp FROM Ticketsystem.tErlaubterDateityp ORDER BY cDateityp",
                    r => new ErlaubterDateityp(r.GetString("cDateityp")));
                var absender = TicketsystemDatabase.Query("SELECT cAbsender, nTyp FROM Ticketsystem.tVertrauenswuerdigerAbsender ORDER BY cAbsender",
                    r => new VertrauenswuerdigerAbsender((AbsenderTyp)r.GetInt("nTyp"), r.GetString("cAbsender")));
                // Only the exact text "1" turns a switch on; a missing or any other value reads as
                // off.
                return (new ErlaubteDateitypenAggregate(SettingsRepository.ReadSetting(DateitypenAktivSetting) == "1", dateitypen),
                    new VertrauenswuerdigeAbsenderAggregate(SettingsRepository.ReadSetting(AbsenderAktivSetting) == "1", absender));
            });

        /// <summary>
        /// Starts as Email with an empty value, so the aggregate still lets its type change before
        /// anything is typed.
        /// </summary>
        public IVertrauenswuerdigerAbsender CreateNewVertrauenswuerdigenAbsender() => new VertrauenswuerdigerAbsender(AbsenderTyp.Email, string.Empty);

        public void SaveWhitelistSettings(BenutzerKey benutzer, IAnhangWhitelistAggregate aggregate)
        {
            using var connection = TicketsystemDatabase.Open();
            // Everything below shares this transaction; if anything throws before Commit,
            // disposing the transaction without committing leaves the old rows in place.
            using var transaction = connection.BeginTransaction();
            TicketsystemDatabase.Execute(connection, transaction, "DELETE FROM Ticketsystem.tErlaubterDateityp");
            // Normalizes each type, drops empty ones and removes duplicates, so ".PDF" and "pdf"
            // give a single row.
            foreach (var dateityp in aggregate.GetDateitypen().Select(d => AnhangWhitelistAggregate.NormalizeDateityp(d.Dateityp)).Where(d => d.Length > 0).Distinct())
            {
                TicketsystemDatabase.Execute(connection, transaction, "INSERT INTO Ticketsystem.tErlaubterDateityp (cDateityp) VALUES (@cDateityp)", ("@cDateityp", dateityp));
            }

            SaveAbsender(connection, transaction, aggregate);
            SettingsRepository.WriteSetting(connection, transaction, DateitypenAktivSetting, aggregate.IstErlaubteDateitypenAktiv ? "1" : "0");
            SettingsRepository.WriteSetting(connection, transaction, AbsenderAktivSetting, aggregate.IstVertrauenswuerdigeAbsenderAktiv ? "1" : "0");
            // A null user writes a null value for the last changer.
            SettingsRepository.WriteSetting(connection, transaction, GeaendertVonSetting, benutzer?.Identifier.ToString(System.Globalization.CultureInfo.InvariantCulture));
            transaction.Commit();
        }

        /// <summary>
        /// Leaves file types and both switches untouched; only senders and the last changer are
        /// replaced.
        /// </summary>
        public void SaveVertrauenswuerdigeAbsender(BenutzerKey benutzer, IAnhangWhitelistAggregate aggregate)
        {
            using var connection = TicketsystemDatabase.Open();
            using var transaction = connection.BeginTransaction();
            SaveAbsender(connection, transaction, aggregate);
            SettingsRepository.WriteSetting(connection, transaction, GeaendertVonSetting, benutzer?.Identifier.ToString(System.Globalization.CultureInfo.InvariantCulture));
            transaction.Commit();
        }

        private static void SaveAbsender(System.Data.IDbConnection connection, System.Data.IDbTransaction transaction, IAnhangWhitelistAggregate aggregate)
        {
            TicketsystemDatabase.Execute(connection, transaction, "DELETE FROM Ticketsystem.tVertrauenswuerdigerAbsender");
            // Blank senders are skipped and the rest normalized, but duplicates are not removed
            // here, so two equal entries give two rows.
            foreach (var absender in aggregate.GetAbsender().Where(a => !string.IsNullOrWhiteSpace(a.Absender)))
            {
                TicketsystemDatabase.Execute(connection, transaction, "INSERT INTO Ticketsystem.tVertrauenswuerdigerAbsender (cAbsender, nTyp) VALUES (@cAbsender, @nTyp)",
                    ("@cAbsender", AnhangWhitelistAggregate.NormalizeAbsender(absender.Typ, absender.Absender)), ("@nTyp", (int)absender.Typ));
            }
        }
    }
}
