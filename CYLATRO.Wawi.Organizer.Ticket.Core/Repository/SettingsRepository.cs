/*
 * Reads and writes single named values in Ticketsystem.tEinstellung for the record-recognition
 * switch, the password-migration marker and the list's read mode. Flags count as on only when the
 * stored value is exactly '1'.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Repository
{
    /// <summary>Reads and writes Ticketsystem.tEinstellung (name → value).</summary>
    public sealed class SettingsRepository : ISettingsRepository
    {
        internal const string VorgangserkennungSetting = "Vorgangserkennung.Aktiv";
        internal const string PasswordMigrationSetting = "Wartung.PasswortMigrationGelaufen";
        internal const string GelesenmodusSetting = "Ticketliste.Gelesenmodus";

        /// <summary>
        /// A missing row, or any value other than '1', means off.
        /// </summary>
        public bool IsVorgangserkennungEnabled() => ReadSetting(VorgangserkennungSetting) == "1";

        public bool CommunicationChannelPasswordMigrationHasRun() => ReadSetting(PasswordMigrationSetting) == "1";

        public void MarkCommunicationChannelPasswordMigrationHasRun() => WriteSetting(PasswordMigrationSetting, "1");

        /// <summary>The read mode stored as its number; transparent when none is stored.</summary>
        public Task<TicketGelesenmodus> GetTicketGelesenmodusAsync() =>
            Task.Run(() => int.TryParse(ReadSetting(GelesenmodusSetting), out var value) ? (TicketGelesenmodus)value : TicketGelesenmodus.Transparent);

        /// <summary>
        /// Null when the name has no row or its value is NULL.
        /// </summary>
        internal static string ReadSetting(string name) =>
            TicketsystemDatabase.Query("SELECT cWert FROM Ticketsystem.tEinstellung WHERE cName = @cName", r => r.GetString("cWert"), ("@cName", name))
                .FirstOrDefault();

        /// <summary>
        /// Updates first and inserts only when no row was changed, so writing an existing name
        /// replaces its value instead of adding a row.
        /// </summary>
        internal const string WriteSettingSql = @"UPDATE Ticketsystem.tEinstellung SET cWert = @cWert WHERE cName = @cName;
IF @@ROWCOUNT = 0 INSERT INTO Ticketsystem.tEinstellung (cName, cWert) VALUES (@cName, @cWert);";

        /// <summary>
        /// Opens its own connection, so the write is not part of any caller's transaction.
        /// </summary>
        internal static void WriteSetting(string name, string value) =>
            TicketsystemDatabase.Execute(WriteSettingSql, ("@cName", name), ("@cWert", value));

        /// <summary>Writes the setting within the caller's transaction.</summary>
        internal static void WriteSetting(System.Data.IDbConnection connection, System.Data.IDbTransaction transaction, string name, string value) =>
            TicketsystemDatabase.Execute(connection, transaction, WriteSettingSql, ("@cName", name), ("@cWert", value));
    }
}
