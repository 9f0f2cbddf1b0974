/*
 * Maps the ticket groups of Ticketsystem.tGruppe to GruppeModel and runs all their changes as SQL
 * against TicketsystemDatabase. Reads pair the stored rows with the blocked groups of a user.
 * Changes that touch several rows (removing groups, putting tickets into a group) run on one
 * connection in one transaction, so a failure commits none of them. Parent keys pass through
 * ParentIdentifier, so a null or new parent becomes the top-level identifier of LabelKey.NoParent.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe
{
    /// <summary>
    /// The ticket groups in Ticketsystem.tGruppe (a tree through kElternGruppe) and the groups of the tickets
    /// (Ticketsystem.tTicketGruppe): read, name check, create, edit, move, remove, and putting tickets into a group.
    /// </summary>
    public class GruppeService
    {
        /// <summary>
        /// kGruppe is the last sort key, so groups with equal sort value and name still come in a
        /// fixed order.
        /// </summary>
        internal const string SelectGruppenSql = "SELECT kGruppe, kElternGruppe, cName, cFarbe, nSortierung FROM Ticketsystem.tGruppe ORDER BY nSortierung, cName, kGruppe";

        /// <summary>
        /// The stored name is trimmed on the database side and the parameter in
        /// CheckGruppeNameAvailable, so " Support " and "Support" collide; the group being edited
        /// is excluded by its key.
        /// </summary>
        internal const string NameTakenSql = @"SELECT COUNT(*) AS nAnzahl FROM Ticketsystem.tGruppe
WHERE LTRIM(RTRIM(cName)) = @cName AND kGruppe <> @kGruppe";

        /// <summary>
        /// A new group is sorted after all others: with a highest nSortierung of 7 it gets 8, in an
        /// empty table 1. SCOPE_IDENTITY returns the key generated by this insert.
        /// </summary>
        internal const string InsertGruppeSql = @"INSERT INTO Ticketsystem.tGruppe (kElternGruppe, cName, cFarbe, nSortierung)
VALUES (@kElternGruppe, @cName, @cFarbe, ISNULL((SELECT MAX(nSortierung) FROM Ticketsystem.tGruppe), 0) + 1);
SELECT CAST(SCOPE_IDENTITY() AS INT);";

        internal const string UpdateGruppeSql = "UPDATE Ticketsystem.tGruppe SET cName = @cName, cFarbe = @cFarbe, kElternGruppe = @kElternGruppe WHERE kGruppe = @kGruppe";

        internal const string UpdateParentSql = "UPDATE Ticketsystem.tGruppe SET kElternGruppe = @kElternGruppe WHERE kGruppe = @kGruppe";

        /// <summary>A removed group goes with all its subgroups; tickets and mailboxes lose them.</summary>
        internal const string DeleteGruppeSql = @"DECLARE @zuLoeschen TABLE (kGruppe INT NOT NULL);
WITH Baum AS (
    SELECT kGruppe FROM Ticketsystem.tGruppe WHERE kGruppe = @kGruppe
    UNION ALL
    SELECT g.kGruppe FROM Ticketsystem.tGruppe g JOIN Baum b ON g.kElternGruppe = b.kGruppe)
INSERT INTO @zuLoeschen (kGruppe) SELECT kGruppe FROM Baum;
DELETE FROM Ticketsystem.tTicketGruppe WHERE kGruppe IN (SELECT kGruppe FROM @zuLoeschen);
DELETE FROM Ticketsystem.tEmailEingangskanalGruppe WHERE kGruppe IN (SELECT kGruppe FROM @zuLoeschen);
DELETE FROM Ticketsystem.tGruppe WHERE kGruppe IN (SELECT kGruppe FROM @zuLoeschen);";

        /// <summary>Unread tickets (not in the paper bin) per group; -1 counts the tickets without a group.</summary>
        internal const string UngeleseneTicketsSql = @"SELECT ISNULL(tg.kGruppe, -1) AS kGruppe, COUNT(DISTINCT t.kTicket) AS nAnzahl
FROM Ticketsystem.tTicket t
LEFT JOIN Ticketsystem.tTicketGruppe tg ON tg.kTicket = t.kTicket
WHERE t.dPapierkorb IS NULL
  AND NOT EXISTS (SELECT 1 FROM Ticketsystem.tGelesen g WHERE g.kTicket = t.kTicket AND (@nProBenutzer = 0 OR g.kBenutzer = @kBenutzer))
GROUP BY ISNULL(tg.kGruppe, -1)";

        /// <summary>
        /// Removes every group link of one ticket; used before the insert when the group is to
        /// replace the ticket's others.
        /// </summary>
        internal const string RemoveTicketGruppenSql = "DELETE FROM Ticketsystem.tTicketGruppe WHERE kTicket = @kTicket";

        /// <summary>
        /// The existence check keeps the link pair unique, so adding a ticket twice is harmless;
        /// the ticket's change date is updated either way.
        /// </summary>
        internal const string AddTicketGruppeSql = @"IF NOT EXISTS (SELECT 1 FROM Ticketsystem.tTicketGruppe WHERE kTicket = @kTicket AND kGruppe = @kGruppe)
INSERT INTO Ticketsystem.tTicketGruppe (kTicket, kGruppe) VALUES (@kTicket, @kGruppe);
UPDATE Ticketsystem.tTicket SET dGeaendert = @dJetzt WHERE kTicket = @kTicket;";

        /// <summary>All groups, in their order.</summary>
        public virtual IList<GruppeModel> GetGruppen(BenutzerKey benutzer)
        {
            // The set of groups blocked for this user; a group found in it is marked as not
            // permitted.
            var gesperrt = new Benutzergruppen.GruppenBerechtigungenService().GetGesperrteGruppen(benutzer);
            // The group key is read twice from the row: once for the model and once for the
            // permission check.
            return TicketsystemDatabase.Query(SelectGruppenSql, r => new GruppeModel(new LabelKey(r.GetInt("kGruppe")), new LabelKey(r.GetInt("kElternGruppe")),
                r.GetString("cName"), r.GetString("cFarbe"), r.GetInt("nSortierung")) { IsPermittedToCurrentUser = !gesperrt.Contains(new LabelKey(r.GetInt("kGruppe"))) });
        }

        /// <summary>True when no other group than <paramref name="gruppeKey"/> has the name (blanks around it ignored).</summary>
        public virtual bool CheckGruppeNameAvailable(string name, LabelKey gruppeKey) =>
            TicketsystemDatabase.Query(NameTakenSql, r => r.GetInt("nAnzahl"),
                ("@cName", (name ?? string.Empty).Trim()), ("@kGruppe", gruppeKey?.Identifier ?? 0)).Single() == 0;

        public virtual GruppeModel CreateGruppe(string name, string color, LabelKey parentKey)
        {
            using var connection = TicketsystemDatabase.Open();
            var key = Convert.ToInt32(TicketsystemDatabase.Scalar(connection, null, InsertGruppeSql,
                ("@kElternGruppe", ParentIdentifier(parentKey)), ("@cName", name.Trim()), ("@cFarbe", color)));
            // The returned model carries the key the database generated, the trimmed name and the
            // parent key as given.
            return new GruppeModel(new LabelKey(key), parentKey, name.Trim(), color, 0);
        }

        /// <summary>
        /// name must not be null, as it is trimmed. The parent is rewritten on every edit, so a
        /// null parent moves the group to the top level.
        /// </summary>
        public virtual void EditGruppe(LabelKey gruppeKey, string name, string color, LabelKey parentKey) =>
            TicketsystemDatabase.Execute(UpdateGruppeSql, ("@kGruppe", gruppeKey.Identifier), ("@cName", name.Trim()), ("@cFarbe", color),
                ("@kElternGruppe", ParentIdentifier(parentKey)));

        /// <summary>Moves the groups under <paramref name="parentKey"/> (null or <see cref="LabelKey.NoParent"/>: to the top level).</summary>
        public virtual void ChangeGruppeParent(LabelKey parentKey, IEnumerable<LabelKey> gruppen)
        {
            // Each group is updated on its own statement without a transaction; an empty sequence
            // changes nothing.
            using var connection = TicketsystemDatabase.Open();
            foreach (var gruppe in gruppen)
            {
                TicketsystemDatabase.Execute(connection, null, UpdateParentSql, ("@kGruppe", gruppe.Identifier), ("@kElternGruppe", ParentIdentifier(parentKey)));
            }
        }

        public virtual void RemoveGruppen(IEnumerable<LabelKey> gruppen)
        {
            using var connection = TicketsystemDatabase.Open();
            // All removals share one transaction: if one fails, none of the subtrees is deleted.
            using var transaction = connection.BeginTransaction();
            foreach (var gruppe in gruppen)
            {
                // The recursive query collects the group and all its descendants, then deletes the
                // ticket and mailbox links before the groups themselves. A group already removed
                // with an earlier parent in the list finds no rows and deletes nothing.
                TicketsystemDatabase.Execute(connection, transaction, DeleteGruppeSql, ("@kGruppe", gruppe.Identifier));
            }

            transaction.Commit();
        }

        /// <summary>Puts the tickets into the group; with <paramref name="replace"/> the group becomes their only one.</summary>
        public virtual void AddTicketsToGruppe(IEnumerable<TicketKey> tickets, LabelKey gruppe, bool replace)
        {
            using var connection = TicketsystemDatabase.Open();
            using var transaction = connection.BeginTransaction();
            foreach (var ticket in tickets)
            {
                if (replace)
                {
                    // With replace, the ticket's old groups go first, so afterwards it is in this
                    // group only.
                    TicketsystemDatabase.Execute(connection, transaction, RemoveTicketGruppenSql, ("@kTicket", ticket.Identifier));
                }

                // DateTime.Now is read per ticket, so tickets of one call may get slightly
                // different change dates.
                TicketsystemDatabase.Execute(connection, transaction, AddTicketGruppeSql, ("@kTicket", ticket.Identifier), ("@kGruppe", gruppe.Identifier),
                    ("@dJetzt", DateTime.Now));
            }

            transaction.Commit();
        }

        /// <summary>
        /// Unread tickets per group (key <see cref="LabelKey.Default"/>: tickets without a group); with
        /// <paramref name="proBenutzer"/> a ticket counts as read only when this user read it, else when anyone did.
        /// </summary>
        public virtual IDictionary<LabelKey, int> GetUngeleseneTicketsProGruppe(BenutzerKey benutzer, bool proBenutzer) =>
            TicketsystemDatabase.Query(UngeleseneTicketsSql, r => (Gruppe: new LabelKey(r.GetInt("kGruppe")), Anzahl: r.GetInt("nAnzahl")),
                    ("@nProBenutzer", proBenutzer), ("@kBenutzer", benutzer?.Identifier ?? 0))
                .ToDictionary(x => x.Gruppe, x => x.Anzahl);

        /// <summary>
        /// A null parent or one for which IsNew() is true stands for "no parent" and is stored as
        /// the identifier of LabelKey.NoParent.
        /// </summary>
        private static int ParentIdentifier(LabelKey parentKey) => parentKey is null || parentKey.IsNew() ? LabelKey.NoParent.Identifier : parentKey.Identifier;
    }
}
