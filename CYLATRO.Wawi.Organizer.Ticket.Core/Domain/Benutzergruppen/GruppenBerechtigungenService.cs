using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Benutzergruppen
{
    /// <summary>
    /// The program's user groups (dbo.tBenutzergruppe) and which of them see a ticket group
    /// (Ticketsystem.tBenutzergruppeGruppe; a group without rows is seen by everyone).
    /// </summary>
    public class GruppenBerechtigungenService
    {
        internal const string SelectBenutzergruppenSql = "SELECT kBenutzergruppe, cName FROM dbo.tBenutzergruppe ORDER BY cName, kBenutzergruppe";

        internal const string SelectSichtbarkeitenSql = "SELECT kBenutzergruppe FROM Ticketsystem.tBenutzergruppeGruppe WHERE kGruppe = @kGruppe";

        internal const string DeleteSichtbarkeitenSql = "DELETE FROM Ticketsystem.tBenutzergruppeGruppe WHERE kGruppe = @kGruppe";

        internal const string InsertSichtbarkeitSql = "INSERT INTO Ticketsystem.tBenutzergruppeGruppe (kGruppe, kBenutzergruppe) VALUES (@kGruppe, @kBenutzergruppe)";

        /// <summary>The ticket groups named for user groups of which the user is in none.</summary>
        internal const string GesperrteGruppenSql = @"SELECT DISTINCT s.kGruppe FROM Ticketsystem.tBenutzergruppeGruppe s
WHERE NOT EXISTS (SELECT 1 FROM Ticketsystem.tBenutzergruppeGruppe s2
    JOIN dbo.tBenutzerBenutzergruppe b ON b.kBenutzergruppe = s2.kBenutzergruppe
    WHERE s2.kGruppe = s.kGruppe AND b.kBenutzer = @kBenutzer)";

        /// <summary>The ticket groups the user may not see.</summary>
        public virtual ISet<LabelKey> GetGesperrteGruppen(BenutzerKey benutzer) =>
            TicketsystemDatabase.Query(GesperrteGruppenSql, r => new LabelKey(r.GetInt("kGruppe")), ("@kBenutzer", benutzer?.Identifier ?? 0)).ToHashSet();

        public virtual IReadOnlyList<Benutzergruppe> GetBenutzergruppen() =>
            TicketsystemDatabase.Query(SelectBenutzergruppenSql, r => new Benutzergruppe(new BenutzergruppeKey(r.GetInt("kBenutzergruppe")), r.GetString("cName")));

        /// <summary>The user groups that see the ticket group.</summary>
        public virtual ISet<BenutzergruppeKey> GetSichtbarkeiten(LabelKey gruppe) =>
            TicketsystemDatabase.Query(SelectSichtbarkeitenSql, r => new BenutzergruppeKey(r.GetInt("kBenutzergruppe")), ("@kGruppe", gruppe.Identifier)).ToHashSet();

        /// <summary>Replaces the user groups of each given ticket group, all in one transaction.</summary>
        public virtual void SaveSichtbarkeiten(IReadOnlyDictionary<LabelKey, ISet<BenutzergruppeKey>> sichtbarkeiten)
        {
            using var connection = TicketsystemDatabase.Open();
            using var transaction = connection.BeginTransaction();
            foreach (var (gruppe, benutzergruppen) in sichtbarkeiten)
            {
                TicketsystemDatabase.Execute(connection, transaction, DeleteSichtbarkeitenSql, ("@kGruppe", gruppe.Identifier));
                foreach (var benutzergruppe in benutzergruppen)
                {
                    TicketsystemDatabase.Execute(connection, transaction, InsertSichtbarkeitSql, ("@kGruppe", gruppe.Identifier), ("@kBenutzergruppe", benutzergruppe.Identifier));
                }
            }

            transaction.Commit();
        }
    }
}
