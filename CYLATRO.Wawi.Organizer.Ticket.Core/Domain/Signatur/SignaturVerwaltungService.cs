/*
 * Keeps one HTML signature per pair of user and outgoing mailbox. GetSignatur returns the pair's
 * stored HTML, or an empty string when there is no row or its content is null. SaveSignaturen
 * writes every given triple in one shared transaction. The methods are virtual, so a subclass can
 * replace them.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Signatur
{
    /// <summary>Reads and writes the users' signatures per outgoing mailbox (Ticketsystem.tSignatur).</summary>
    public class SignaturVerwaltungService
    {
        internal const string SelectSql = "SELECT cInhaltHtml FROM Ticketsystem.tSignatur WHERE kBenutzer = @kBenutzer AND kEmailAusgangskanal = @kEmailAusgangskanal";

        internal const string SaveSql = @"UPDATE Ticketsystem.tSignatur SET cInhaltHtml = @cInhaltHtml WHERE kBenutzer = @kBenutzer AND kEmailAusgangskanal = @kEmailAusgangskanal;
IF @@ROWCOUNT = 0 INSERT INTO Ticketsystem.tSignatur (kBenutzer, kEmailAusgangskanal, cInhaltHtml) VALUES (@kBenutzer, @kEmailAusgangskanal, @cInhaltHtml);";

        public virtual string GetSignatur(BenutzerKey benutzer, AusgangskanalKey ausgangskanal) =>
            TicketsystemDatabase.Query(SelectSql, r => r.GetString("cInhaltHtml"),
                ("@kBenutzer", benutzer.Identifier), ("@kEmailAusgangskanal", ausgangskanal.Identifier)).FirstOrDefault() ?? string.Empty;

        /// <summary>Stores the signatures in one transaction.</summary>
        public virtual void SaveSignaturen(IEnumerable<(BenutzerKey Benutzer, AusgangskanalKey Ausgangskanal, string Html)> signaturen)
        {
            // All writes are committed together, or none of them if one fails before Commit.
            using var connection = TicketsystemDatabase.Open();
            using var transaction = connection.BeginTransaction();
            foreach (var (benutzer, ausgangskanal, html) in signaturen)
            {
                TicketsystemDatabase.Execute(connection, transaction, SaveSql,
                    ("@kBenutzer", benutzer.Identifier), ("@kEmailAusgangskanal", ausgangskanal.Identifier), ("@cInhaltHtml", html));
            }

            transaction.Commit();
        }
    }
}
