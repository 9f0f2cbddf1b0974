/*
 * Reads the HTML signatures of the given users, one per user and outgoing mailbox, with whether
 * that mailbox is the standard one.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication
{
    /// <summary>Reads the users' signatures (Ticketsystem.tSignatur) with whether their mailbox is the standard one.</summary>
    public sealed class SignaturenService : ISignaturenService
    {
        /// <summary>
        /// The user keys come in as one comma-separated text split in SQL; the inner join drops
        /// signatures whose outgoing mailbox row is missing, and a missing standard flag counts as
        /// false.
        /// </summary>
        internal const string SelectSql = @"SELECT s.kBenutzer, s.kEmailAusgangskanal, s.cInhaltHtml, ISNULL(a.nStandard, 0) AS nStandard
FROM Ticketsystem.tSignatur s JOIN Ticketsystem.tEmailAusgangskanal a ON a.kEmailAusgangskanal = s.kEmailAusgangskanal
WHERE s.kBenutzer IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kBenutzer, ','))";

        /// <summary>
        /// An empty user list returns an empty list without a query; a null signature text becomes
        /// an empty string.
        /// </summary>
        public IList<UserSignature> GetByUsers(List<BenutzerKey> benutzer) =>
            benutzer.Count == 0
                ? new List<UserSignature>()
                : TicketsystemDatabase.Query(SelectSql, r => new UserSignature(new BenutzerKey(r.GetInt("kBenutzer")), new AusgangskanalKey(r.GetInt("kEmailAusgangskanal")),
                    r.GetString("cInhaltHtml") ?? string.Empty, r.GetBool("nStandard")), ("@kBenutzer", TicketsystemDatabase.IdList(benutzer.Select(b => b.Identifier))));
    }
}
